using FairyGUI;

namespace EducationUI
{
	public class TradeTopBar : GComponent
	{
	}
}
