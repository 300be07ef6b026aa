using FairyGUI;

namespace EducationUI
{
	public class TradeCellNode : GComponent
	{
	}
}
