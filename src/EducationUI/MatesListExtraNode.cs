using FairyGUI;

namespace EducationUI
{
	public class MatesListExtraNode : GComponent
	{
	}
}
