using FairyGUI;

namespace EducationUI
{
	public class RaidBtn : GButton
	{
	}
}
