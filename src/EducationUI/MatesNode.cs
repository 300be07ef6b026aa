using FairyGUI;

namespace EducationUI
{
	public class MatesNode : GComponent
	{
	}
}
