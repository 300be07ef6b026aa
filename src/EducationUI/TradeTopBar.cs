/*
 * Switches the trade page between its order and exchange lists and reveals the exchange tab a
 * single time. Each tab click sets the trade node's tradeType and reloads its list, and the
 * exchange tab also posts a guide notification. The bar starts hidden and shows only while a tab
 * change names the trade page. The PlayerPrefs key records that the reveal has played, so a later
 * construction shows the tab at once.
 */
using FairyGUI;
using GameLib.NotificationCenter;
using UnityEngine;

namespace EducationUI
{
	/// <summary>
	/// The tabs of the trade page: orders and the exchange. The exchange tab shows once the exchange
	/// is unlocked: the first visit of the trade page after that plays its unlock, which ends with
	/// EducationTabUnlcokAnimationEndNotification.
	/// </summary>
	public class TradeTopBar : GComponent
	{
		public GButton orderTab;
		public GButton exchangeTab;
		public FuseSlotListNode slotListNode;
		public const string URL = "ui://i5c3g3lsv7mx57";

		const string ExchangeShownKey = "ExchangeTabShown";
		const float UnlockTime = 1f;

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			orderTab = (GButton)GetChildAt(0);
			exchangeTab = (GButton)GetChildAt(1);
			slotListNode = (FuseSlotListNode)GetChildAt(2);
			orderTab.onClick.Add(() => ChangeTradeType("trade"));
			exchangeTab.onClick.Add(() =>
			{
				ChangeTradeType("exchange");
				NotificationCenter.Default.Post(GuideNotification.GuideStepInTouchExchangeTabNotification, this, null);
			});
			visible = false;
			// The tab shows here only if the exchange is unlocked and the reveal is already
			// recorded; otherwise TabChangeEvent reveals it.
			exchangeTab.visible = DataHandler<TradeDataHandler>.Instance.isExchangeUnlocked() && PlayerPrefs.GetInt(ExchangeShownKey) == 1;
			NotificationCenter.Default.Register(GuideNotification.EducationTabChangeNotification, this, TabChangeEvent);
		}

		public override void Dispose()
		{
			NotificationCenter.Default.RemoveRegister(this);
			base.Dispose();
		}

		void ChangeTradeType(string tradeType)
		{
			var tradeNode = EducationNode.educationNode.tradeNode;
			tradeNode.tradeType = tradeType;
			tradeNode.ReloadList();
		}

		void TabChangeEvent(NotificationMessage msg)
		{
			visible = msg.UserInfo as string == EducationNode.PAGE_TRADE;
			// Nothing more happens off the trade page, when the tab already shows, or while the
			// exchange is still locked.
			if (!visible || exchangeTab.visible || !DataHandler<TradeDataHandler>.Instance.isExchangeUnlocked())
			{
				return;
			}
			exchangeTab.visible = true;
			PlayerPrefs.SetInt(ExchangeShownKey, 1);
			PlayerPrefs.Save();
			NotificationCenter.Default.Post(GuideNotification.GuideUnlockExchangeAniBeginNotification, this, null);
			// After UnlockTime, one second, both end notifications are posted, the second with
			// "exchangeTab" as its info.
			Timers.inst.Add(UnlockTime, 1, param =>
			{
				NotificationCenter.Default.Post(GuideNotification.GuideStepInExchangeUnlockAniEndNotification, this, null);
				NotificationCenter.Default.Post(GuideNotification.EducationTabUnlcokAnimationEndNotification, this, "exchangeTab");
			});
		}
	}
}
