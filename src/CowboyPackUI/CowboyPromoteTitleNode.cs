/*
 * Tab bar of the promote window: child 0 is the food tab and child 1 is the cowboy tab.
 */
using FairyGUI;

namespace CowboyPackUI
{
	public class CowboyPromoteTitleNode : GComponent
	{
		public GButton foodTab;
		public GButton cowboyTab;
		public const string URL = "ui://cwbp4k2uc9";

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			foodTab = (GButton)GetChildAt(0);
			cowboyTab = (GButton)GetChildAt(1);
		}
	}
}
