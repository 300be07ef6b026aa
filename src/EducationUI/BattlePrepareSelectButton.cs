using FairyGUI;

namespace EducationUI
{
	public class BattlePrepareSelectButton : GButton
	{
	}
}
