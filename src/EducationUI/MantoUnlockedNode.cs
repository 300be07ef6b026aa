using FairyGUI;

namespace EducationUI
{
	public class MantoUnlockedNode : GComponent
	{
	}
}
