using FairyGUI;

namespace EducationUI
{
	public class FuseBtn : GButton
	{
	}
}
