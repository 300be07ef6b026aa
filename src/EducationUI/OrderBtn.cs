using FairyGUI;

namespace EducationUI
{
	public class OrderBtn : GButton
	{
	}
}
