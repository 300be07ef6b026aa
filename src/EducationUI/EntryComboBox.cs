using FairyGUI;

namespace EducationUI
{
	public class EntryComboBox : GComponent
	{
	}
}
