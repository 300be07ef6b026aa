using FairyGUI;

namespace EducationUI
{
	public class EntryContentNode : GComponent
	{
	}
}
