using FairyGUI;

namespace EducationUI
{
	public class OrderChestBtn : GButton
	{
	}
}
