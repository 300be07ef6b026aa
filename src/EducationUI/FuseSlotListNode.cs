using FairyGUI;

namespace EducationUI
{
	public class FuseSlotListNode : GComponent
	{
	}
}
