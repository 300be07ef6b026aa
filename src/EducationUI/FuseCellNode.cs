using FairyGUI;

namespace EducationUI
{
	public class FuseCellNode : GComponent
	{
	}
}
