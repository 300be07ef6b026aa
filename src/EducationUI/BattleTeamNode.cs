using FairyGUI;

namespace EducationUI
{
	public class BattleTeamNode : GComponent
	{
	}
}
