using FairyGUI;

namespace EducationUI
{
	public class ForemanNode : GComponent
	{
	}
}
