using FairyGUI;

namespace EducationUI
{
	public class WesternShopCellNode : GComponent
	{
	}
}
