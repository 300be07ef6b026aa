/*
 * Declares a FairyGUI button type whose only member is its package URL.
 */
using FairyGUI;

namespace EducationUI
{
	public class FuseBtn : GButton
	{
		public const string URL = "ui://i5c3g3lsjjhdadiio";
	}
}
