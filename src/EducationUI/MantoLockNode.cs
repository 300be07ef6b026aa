using FairyGUI;

namespace EducationUI
{
	public class MantoLockNode : GComponent
	{
	}
}
