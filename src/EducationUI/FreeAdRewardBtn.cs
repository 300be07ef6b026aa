/*
 * Declares a FairyGUI button type that adds no members or behavior.
 */
using FairyGUI;

namespace EducationUI
{
	public class FreeAdRewardBtn : GButton
	{
	}
}
