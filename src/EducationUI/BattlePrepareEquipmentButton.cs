/*
 * Declares a FairyGUI button type that adds no members to GButton.
 */
using FairyGUI;

namespace EducationUI
{
	public class BattlePrepareEquipmentButton : GButton
	{
	}
}
