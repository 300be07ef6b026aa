/*
 * One train-order row binding title, progress text and view button by child index;
 * TrainOrdersWindow fills them.
 */
using FairyGUI;

namespace TrainOrdersUI
{
	public class TrainOrdersCellNode : GComponent
	{
		public GTextField title;
		public GTextField progressLabel;
		public GButton viewBtn;
		public const string URL = "ui://tr41n0rda3";

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			title = (GTextField)GetChildAt(0);
			progressLabel = (GTextField)GetChildAt(1);
			viewBtn = (GButton)GetChildAt(2);
		}
	}
}
