/*
 * Countdown bar; TrainOrdersWindow rewrites timeLabel every second while the window is shown.
 */
using FairyGUI;

namespace TrainOrdersUI
{
	public class TrainOrdersTopNode : GComponent
	{
		public GImage timeBg;
		public GImage clockIcon;
		public GTextField timeLabel;
		public const string URL = "ui://tr41n0rda2";

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			timeBg = (GImage)GetChildAt(0);
			clockIcon = (GImage)GetChildAt(1);
			timeLabel = (GTextField)GetChildAt(2);
		}
	}
}
