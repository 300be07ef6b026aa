/*
 * A FairyGUI component type that adds nothing beyond GComponent itself.
 */
using FairyGUI;

namespace EducationUI
{
	public class WeaponTopBar : GComponent
	{
	}
}
