using FairyGUI;

namespace EducationUI
{
	public class OrderCompleteCountSelectedBtn : GButton
	{
	}
}
