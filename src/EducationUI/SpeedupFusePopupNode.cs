using FairyGUI;

namespace EducationUI
{
	public class SpeedupFusePopupNode : GComponent
	{
	}
}
