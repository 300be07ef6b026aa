using FairyGUI;

namespace EducationUI
{
	public class CowboyBtn : GButton
	{
	}
}
