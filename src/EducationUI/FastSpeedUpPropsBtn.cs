using FairyGUI;

namespace EducationUI
{
	public class FastSpeedUpPropsBtn : GButton
	{
	}
}
