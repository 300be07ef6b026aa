using FairyGUI;

namespace EducationUI
{
	public class DailyRewardBtn : GButton
	{
	}
}
