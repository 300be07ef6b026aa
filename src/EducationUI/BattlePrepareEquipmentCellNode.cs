using FairyGUI;

namespace EducationUI
{
	public class BattlePrepareEquipmentCellNode : GComponent
	{
	}
}
