using FairyGUI;
using GameLib.NotificationCenter;

namespace EducationUI
{
	/// <summary>
	/// The order board of the trading post: it opens the orders of the trade page.
	/// </summary>
	public class TradeOrderNode : GComponent
	{
		public OrderBtn order;
		public const string URL = "ui://i5c3g3lste2yadijm";

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			order = (OrderBtn)GetChildAt(0);
			order.onClick.Add(() =>
			{
				TradeGroundNode.ShowTradePage("trade");
				NotificationCenter.Default.Post(GuideNotification.GuideStepInTouchOrderBoardButtonNotification, this, null);
			});
		}
	}
}
