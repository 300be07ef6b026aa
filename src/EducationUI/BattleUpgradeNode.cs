using FairyGUI;

namespace EducationUI
{
	public class BattleUpgradeNode : GComponent
	{
	}
}
