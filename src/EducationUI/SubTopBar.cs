using FairyGUI;

namespace EducationUI
{
	public class SubTopBar : GComponent
	{
	}
}
