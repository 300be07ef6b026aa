using FairyGUI;

namespace EducationUI
{
	public class FuseSlotBtn : GButton
	{
	}
}
