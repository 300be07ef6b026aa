using FairyGUI;

namespace EducationUI
{
	public class TradeGroundNode : GComponent
	{
	}
}
