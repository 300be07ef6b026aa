using DG.Tweening;
using FairyGUI;
using GameLib.NotificationCenter;

namespace EducationUI
{
	/// <summary>
	/// The main screen: the ground with the NPC and its dialog, one page for each tab (mines, trade,
	/// battle, weapons, mates), the tab bar and the mail button. educationNode is the live one.
	/// </summary>
	public class EducationNode : GComponent
	{
		public const string PAGE_MANTO = "manto";
		public const string PAGE_TRADE = "trade";
		public const string PAGE_BATTLE = "battle";
		public const string PAGE_WEAPON = "weapon";
		public const string PAGE_MATES = "mates";

		public static EducationNode educationNode;

		/// <summary>
		/// The working mines dig while this is set.
		/// </summary>
		public bool canProduct = true;

		public Controller page;
		public GroundNode groundNode;
		public MantoNode mantoNode;
		public TradeNode tradeNode;
		public BattlePrepareNode battlePrepareNode;
		public WeaponNode weaponNode;
		public MatesNode matesNode;
		public GLabel npcDialog;
		public EduTabButton mantoTabBtn;
		public EduTabButton tradeTabBtn;
		public EduTabButton battleTabBtn;
		public EduTabButton weaponTabBtn;
		public EduTabButton matesTabBtn;
		public EmailButton emailButton;
		public AllianceBtn allianceBtn;
		public FbShareRewardBtn fbShareRewardBtn;
		public GGraph guideMask;
		public GGraph newbieGuideMask;
		public DailyRewardBtn dailyRewardBtn;
		public SubTopBar subTopBar;
		public EntryComboBox entryComboxBox;
		/// <summary>
		/// Where the mines list was last scrolled to.
		/// </summary>
		public float mantoListPosY;
		public string unlockTabType;
		public const string URL = "ui://i5c3g3lsgwnt0";

		const float NpcDialogTime = 0.3f;
		const float UnlockTabTime = 1f;
		int _npcDialogPlay;

		public static EducationNode CreateInstance()
		{
			return (EducationNode)UIPackage.CreateObject("EducationUI", "EducationNode");
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			page = GetControllerAt(0);
			groundNode = (GroundNode)GetChildAt(0);
			mantoNode = (MantoNode)GetChildAt(1);
			tradeNode = (TradeNode)GetChildAt(2);
			battlePrepareNode = (BattlePrepareNode)GetChildAt(3);
			weaponNode = (WeaponNode)GetChildAt(4);
			matesNode = (MatesNode)GetChildAt(5);
			npcDialog = (GLabel)GetChildAt(6);
			mantoTabBtn = (EduTabButton)GetChildAt(7);
			tradeTabBtn = (EduTabButton)GetChildAt(8);
			battleTabBtn = (EduTabButton)GetChildAt(9);
			weaponTabBtn = (EduTabButton)GetChildAt(10);
			matesTabBtn = (EduTabButton)GetChildAt(11);
			emailButton = (EmailButton)GetChildAt(12);
			guideMask = (GGraph)GetChildAt(13);
			dailyRewardBtn = (DailyRewardBtn)GetChildAt(14);
			entryComboxBox = (EntryComboBox)GetChildAt(15);
			allianceBtn = (AllianceBtn)GetChildAt(16);
			newbieGuideMask = (GGraph)GetChildAt(17);
			subTopBar = (SubTopBar)GetChildAt(18);
			fbShareRewardBtn = (FbShareRewardBtn)GetChildAt(19);
			allianceBtn.onClick.Add(() => PopupManager.Instance.ShowWindow(new AllianceUI.AllianceCreateWindow()));

			educationNode = this;

			SetupTab(mantoTabBtn, PAGE_MANTO);
			SetupTab(tradeTabBtn, PAGE_TRADE);
			SetupTab(battleTabBtn, PAGE_BATTLE);
			SetupTab(weaponTabBtn, PAGE_WEAPON);
			SetupTab(matesTabBtn, PAGE_MATES);
			RefreshTabs();

			// The daily bonus shows once its system is open; its guide checks on the next frame.
			dailyRewardBtn.visible = DataHandler<UnlockSystemDataHandler>.Instance.isSystemUnlocked("dailyReward");
			if (dailyRewardBtn.visible)
			{
				NotificationCenter.Default.Post(GuideNotification.GuideDailyBonusExceptionNotification, this, null, false);
			}

			// The player is back on the main screen; posted on the next frame, when it is on the stage.
			NotificationCenter.Default.Post(GuideNotification.BackHomeGuideCheckNotification, this, null, false);
		}

		public override void Dispose()
		{
			if (educationNode == this)
			{
				educationNode = null;
			}
			base.Dispose();
		}

		/// <summary>
		/// The list of the page in view (mines or trade), or null.
		/// </summary>
		public GList currentList
		{
			get
			{
				if (page.selectedPage == PAGE_MANTO)
				{
					return mantoNode.list;
				}
				return page.selectedPage == PAGE_TRADE ? tradeNode.list : null;
			}
		}

		/// <summary>
		/// Lets the guides check whether a mine waits for a foreman.
		/// </summary>
		public void CheckHasToRemainAddForeman()
		{
			NotificationCenter.Default.Post(GuideNotification.GuideStepInRemindToSetForemanNotification, this, null);
			NotificationCenter.Default.Post(GuideNotification.RemindToSetForemanTriggerNotification, this, null);
		}

		/// <summary>
		/// Lets the guides check whether a foreman can be upgraded.
		/// </summary>
		public void CheckHasToRemainUpgradeForeman()
		{
			NotificationCenter.Default.Post(GuideNotification.GuideStepInRemindToUpgradeForemanNotification, this, null);
		}

		/// <summary>
		/// The page node of a tab page ("manto", "trade", ...), or null.
		/// </summary>
		public GComponent GetChildByTabPage(string tabPage)
		{
			switch (tabPage)
			{
				case PAGE_MANTO:
					return mantoNode;
				case PAGE_TRADE:
					return tradeNode;
				case PAGE_BATTLE:
					return battlePrepareNode;
				case PAGE_WEAPON:
					return weaponNode;
				case PAGE_MATES:
					return matesNode;
				default:
					return null;
			}
		}

		/// <summary>
		/// The tab button of a tab name: the page name plus "Tab", e.g. "mantoTab".
		/// </summary>
		public EduTabButton getTabBtn(string tabName)
		{
			return GetChild(tabName + "Btn") as EduTabButton;
		}

		void SetupTab(EduTabButton tabBtn, string tabPage)
		{
			tabBtn.onClick.Add(() => TouchTab(tabPage));
		}

		/// <summary>
		/// The mines tab is always open; any other opens once its system ("tradeTab", ...) is unlocked.
		/// </summary>
		bool IsTabUnlocked(string tabPage)
		{
			return tabPage == PAGE_MANTO || DataHandler<UnlockSystemDataHandler>.Instance.isSystemUnlocked(tabPage + "Tab");
		}

		void RefreshTabs()
		{
			foreach (var tabPage in new[] { PAGE_MANTO, PAGE_TRADE, PAGE_BATTLE, PAGE_WEAPON, PAGE_MATES })
			{
				getTabBtn(tabPage + "Tab").grayed = !IsTabUnlocked(tabPage);
			}
		}

		/// <summary>
		/// A locked tab does nothing.
		/// </summary>
		void TouchTab(string tabPage)
		{
			RefreshTabs();
			if (!IsTabUnlocked(tabPage))
			{
				return;
			}
			page.selectedPage = tabPage;
			NotificationCenter.Default.Post(GuideNotification.EducationTabChangeNotification, this, tabPage);
			if (tabPage == PAGE_MANTO)
			{
				NotificationCenter.Default.Post(GuideNotification.GuideStepInTouchMantoTabNotification, this, null);
				CheckHasToRemainAddForeman();
				CheckHasToRemainUpgradeForeman();
			}
		}

		/// <summary>
		/// Shows the tab of unlockTabType ("tradeTab", ...) opening; when its animation ends, posts
		/// GuideStepUnlockTabEndNotification and EducationTabUnlcokAnimationEndNotification.
		/// </summary>
		public void startUnlockTab()
		{
			string tabName = unlockTabType;
			UnlockTabBtn(tabName);
			Timers.inst.Add(UnlockTabTime, 1, param =>
			{
				NotificationCenter.Default.Post(GuideNotification.GuideStepUnlockTabEndNotification, this, tabName);
				NotificationCenter.Default.Post(GuideNotification.EducationTabUnlcokAnimationEndNotification, this, tabName);
			});
		}

		public EduTabButton getUnlockTab()
		{
			return getTabBtn(unlockTabType);
		}

		/// <summary>
		/// Shows the tab ("tradeTab", ...) as open.
		/// </summary>
		public void UnlockTabBtn(string tabName)
		{
			getTabBtn(tabName).grayed = false;
		}

		/// <summary>
		/// Opens the trade page on its orders.
		/// </summary>
		public void GotoTradeOrderEvent()
		{
			TradeGroundNode.ShowTradePage("trade");
		}

		/// <summary>
		/// Shows the western shop on the weapons page.
		/// </summary>
		public void WestShopSelectedEvent()
		{
			weaponNode.type.selectedPage = "westShop";
		}

		/// <summary>
		/// Puts the text in the NPC's dialog, hidden until PlayShowNpcDialog.
		/// </summary>
		public void ShowNpcDialogResetView(string text)
		{
			_npcDialogPlay++;
			npcDialog.text = text;
			npcDialog.visible = false;
		}

		public void PlayShowNpcDialog(TweenCallback callback)
		{
			_npcDialogPlay++;
			npcDialog.visible = true;
			Timers.inst.Add(NpcDialogTime, 1, param =>
			{
				if (callback != null)
				{
					callback();
				}
			});
		}

		public void PlayHideNpcDialog(TweenCallback callback)
		{
			// A show or reset that comes before the hide has ended keeps the dialog as it set it.
			int play = ++_npcDialogPlay;
			Timers.inst.Add(NpcDialogTime, 1, param =>
			{
				if (play == _npcDialogPlay)
				{
					npcDialog.visible = false;
				}
				if (callback != null)
				{
					callback();
				}
			});
		}
	}
}
