using FairyGUI;

namespace EducationUI
{
	public class MantoUnlockCostNode : GComponent
	{
	}
}
