/*
 * Root of the train-orders window; the cast of child 1 to TrainOrdersContentNode works only after
 * TrainOrdersUIBinder registered that class.
 */
using FairyGUI;

namespace TrainOrdersUI
{
	public class TrainOrdersNode : GComponent
	{
		public GTextField title;
		public TrainOrdersContentNode contentNode;
		public GButton closeButton;
		public const string URL = "ui://tr41n0rda0";

		public static TrainOrdersNode CreateInstance()
		{
			return (TrainOrdersNode)UIPackage.CreateObject("TrainOrdersUI", "TrainOrdersNode");
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			title = (GTextField)GetChildAt(0);
			contentNode = (TrainOrdersContentNode)GetChildAt(1);
			closeButton = (GButton)GetChildAt(2);
		}
	}
}
