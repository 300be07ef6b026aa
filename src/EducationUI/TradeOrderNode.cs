using FairyGUI;

namespace EducationUI
{
	public class TradeOrderNode : GComponent
	{
	}
}
