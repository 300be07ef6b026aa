using FairyGUI;

namespace EducationUI
{
	public class OrderCompleteCountSelectedNode : GComponent
	{
	}
}
