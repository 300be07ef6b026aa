/*
 * Shows one exchange trade and sends it when confirmed. SetData keeps the trade and titles it
 * request then reward, so a request of 5 and a reward of 1 read "A x5 > B x1", prefixed by the
 * localized super label for super trades. On confirm, the trade handler is asked to complete the
 * trade, and any result other than NO_ERROR shows the order_not_enough alert.
 */
using CommonUI;
using FairyGUI;
using GameHTTP;

namespace EducationUI
{
	/// <summary>
	/// One trade of the exchange: what it asks for, what it gives and its go button.
	/// </summary>
	public class TradeCellNode : GComponent
	{
		public GButton confirmButton;
		public GTextField titleLabel;
		public const string URL = "ui://i5c3g3lslp6u3k";

		TradeData _tradeData;

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			confirmButton = (GButton)GetChildAt(0);
			titleLabel = (GTextField)GetChildAt(1);
			confirmButton.onClick.Add(TouchConfirm);
		}

		public void SetData(TradeData tradeData)
		{
			_tradeData = tradeData;
			titleLabel.text = string.Format("{0}{1} x{2} > {3} x{4}", tradeData.IsSuperTrade ? Common.LocalizedStringForKey("trade_super") + " " : string.Empty,
				Common.LocalizedStringForKey(tradeData.Request.Key), tradeData.Request.Count, Common.LocalizedStringForKey(tradeData.Reward.Key), tradeData.Reward.Count);
		}

		void TouchConfirm()
		{
			if (DataHandler<TradeDataHandler>.Instance.WebCompleteTrade(_tradeData.Id) != ServerErrorCode.NO_ERROR)
			{
				PopupManager.Instance.ShowWindow(new SimpleAlertWindow(string.Empty, Common.LocalizedStringForKey("order_not_enough")));
			}
		}
	}
}
