using FairyGUI;

namespace EducationUI
{
	public class QuestsBtn : GButton
	{
	}
}
