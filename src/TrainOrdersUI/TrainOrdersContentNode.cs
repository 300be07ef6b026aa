/*
 * Body of the train-orders panel: countdown bar, order list and guide mask, bound by child index
 * in that order.
 */
using FairyGUI;

namespace TrainOrdersUI
{
	public class TrainOrdersContentNode : GComponent
	{
		public TrainOrdersTopNode topNode;
		public GList trainOrderList;
		public GGraph guideMask;
		public const string URL = "ui://tr41n0rda1";

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			topNode = (TrainOrdersTopNode)GetChildAt(0);
			trainOrderList = (GList)GetChildAt(1);
			guideMask = (GGraph)GetChildAt(2);
		}
	}
}
