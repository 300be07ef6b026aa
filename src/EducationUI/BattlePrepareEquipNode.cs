using FairyGUI;

namespace EducationUI
{
	public class BattlePrepareEquipNode : GComponent
	{
	}
}
