using FairyGUI;

namespace EducationUI
{
	public class WeaponNode : GComponent
	{
	}
}
