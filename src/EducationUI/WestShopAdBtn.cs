/*
 * A FairyGUI button type that adds nothing beyond GButton itself.
 */
using FairyGUI;

namespace EducationUI
{
	public class WestShopAdBtn : GButton
	{
	}
}
