using FairyGUI;

namespace EducationUI
{
	public class BattleRankCellNode : GComponent
	{
	}
}
