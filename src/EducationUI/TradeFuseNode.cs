using FairyGUI;

namespace EducationUI
{
	public class TradeFuseNode : GComponent
	{
	}
}
