using FairyGUI;

namespace EducationUI
{
	public class ChestProgressNode : GComponent
	{
	}
}
