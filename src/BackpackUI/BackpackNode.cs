/*
 * Holds the bag's parts, taken by controller and child index when it is built, so their order must
 * match the package layout; tab's page picks the shown tab.
 */
using FairyGUI;

namespace BackpackUI
{
	public class BackpackNode : GComponent
	{
		public Controller tab;
		public GButton closeButton;
		public GButton itemTabButton;
		public GButton decorationTabButton;
		public GList decorationList;
		public const string URL = "ui://bp1a1000main";

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			tab = GetControllerAt(0);
			closeButton = (GButton)GetChildAt(0);
			itemTabButton = (GButton)GetChildAt(1);
			decorationTabButton = (GButton)GetChildAt(2);
			decorationList = (GList)GetChildAt(3);
		}
	}
}
