/*
 * Wraps a component whose first child is the hired-cowboy list that CowboyNode.Reload fills.
 */
using FairyGUI;

namespace CowboyPackUI
{
	public class CowboyListNode : GComponent
	{
		public GList hiredList;
		public const string URL = "ui://cwbp4k2uc6";

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			hiredList = (GList)GetChildAt(0);
		}
	}
}
