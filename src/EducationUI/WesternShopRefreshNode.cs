using FairyGUI;

namespace EducationUI
{
	public class WesternShopRefreshNode : GComponent
	{
	}
}
