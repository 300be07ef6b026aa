using FairyGUI;

namespace EducationUI
{
	public class BattlePrepareGroundNode : GComponent
	{
	}
}
