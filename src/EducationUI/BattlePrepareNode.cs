using FairyGUI;

namespace EducationUI
{
	public class BattlePrepareNode : GComponent
	{
	}
}
