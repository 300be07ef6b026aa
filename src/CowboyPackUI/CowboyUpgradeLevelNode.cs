/*
 * Binds a FairyGUI component's first controller and first three children to typed fields once its
 * XML is built; the casts depend on that child order.
 */
using FairyGUI;

namespace CowboyPackUI
{
	public class CowboyUpgradeLevelNode : GComponent
	{
		public Controller tab;
		public GList foodList;
		public GList hiredList;
		public UseEggNode useEggNode;
		public const string URL = "ui://cwbp4k2uca";

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			tab = GetControllerAt(0);
			foodList = (GList)GetChildAt(0);
			hiredList = (GList)GetChildAt(1);
			useEggNode = (UseEggNode)GetChildAt(2);
		}
	}
}
