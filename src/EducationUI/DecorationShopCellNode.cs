using FairyGUI;

namespace EducationUI
{
	public class DecorationShopCellNode : GComponent
	{
	}
}
