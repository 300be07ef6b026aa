using FairyGUI;
using GameLib.NotificationCenter;
using UnityEngine;

namespace EducationUI
{
	/// <summary>
	/// The trading post on the ground: the order board and the furnace.
	/// </summary>
	public class TradeGroundNode : GComponent
	{
		public TradeOrderNode tradeOrderNode;
		public TradeFuseNode fuseNode;
		public GTextField tradeFuseLockNode;
		public const string URL = "ui://i5c3g3lslp6u3p";

		const string FuseShownKey = "FuseUnlockShown";

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			tradeOrderNode = (TradeOrderNode)GetChildAt(0);
			fuseNode = (TradeFuseNode)GetChildAt(1);
			tradeFuseLockNode = (GTextField)GetChildAt(2);
			tradeFuseLockNode.visible = !DataHandler<FuseDataHandler>.Instance.isFuseUnlocked() || PlayerPrefs.GetInt(FuseShownKey) != 1;
			NotificationCenter.Default.Register(GuideNotification.EducationTabChangeNotification, this, TabChangeEvent);
		}

		public override void Dispose()
		{
			NotificationCenter.Default.RemoveRegister(this);
			base.Dispose();
		}

		/// <summary>
		/// The first visit of the trade page once the furnace is open plays its unlock, which ends
		/// with GuideStepInFuseUnlockAniEndNotification.
		/// </summary>
		void TabChangeEvent(NotificationMessage msg)
		{
			if (msg.UserInfo as string != EducationNode.PAGE_TRADE || PlayerPrefs.GetInt(FuseShownKey) == 1 || !DataHandler<FuseDataHandler>.Instance.isFuseUnlocked())
			{
				return;
			}
			PlayerPrefs.SetInt(FuseShownKey, 1);
			PlayerPrefs.Save();
			Timers.inst.Add(1f, 1, param =>
			{
				tradeFuseLockNode.visible = false;
				NotificationCenter.Default.Post(GuideNotification.GuideStepInFuseUnlockAniEndNotification, this, null);
			});
		}

		/// <summary>
		/// Opens the trade page in the given mode, as its tab would.
		/// </summary>
		public static void ShowTradePage(string tradeType)
		{
			var educationNode = EducationNode.educationNode;
			educationNode.tradeNode.tradeType = tradeType;
			educationNode.tradeNode.ReloadList();
			educationNode.tradeTabBtn.onClick.Call();
		}
	}
}
