using FairyGUI;

namespace EducationUI
{
	public class BattleTeamChooseNode : GComponent
	{
	}
}
