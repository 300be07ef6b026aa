using FairyGUI;

namespace EducationUI
{
	public class FastSpeedUpPropListNode : GComponent
	{
	}
}
