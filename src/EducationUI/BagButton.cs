using FairyGUI;

namespace EducationUI
{
	public class BagButton : GButton
	{
	}
}
