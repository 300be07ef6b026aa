using FairyGUI;

namespace EducationUI
{
	public class BarBtn : GButton
	{
	}
}
