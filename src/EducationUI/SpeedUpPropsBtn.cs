using FairyGUI;

namespace EducationUI
{
	public class SpeedUpPropsBtn : GButton
	{
	}
}
