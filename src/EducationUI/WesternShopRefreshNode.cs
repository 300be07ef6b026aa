/*
 * A component type whose only member is its package URL constant.
 */
using FairyGUI;

namespace EducationUI
{
	public class WesternShopRefreshNode : GComponent
	{
		public const string URL = "ui://i5c3g3lsk089adinb";
	}
}
