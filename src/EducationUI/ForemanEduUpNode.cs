using FairyGUI;

namespace EducationUI
{
	public class ForemanEduUpNode : GComponent
	{
	}
}
