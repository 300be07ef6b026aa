using FairyGUI;

namespace EducationUI
{
	public class BattlePrepareHeroCellNode : GComponent
	{
	}
}
