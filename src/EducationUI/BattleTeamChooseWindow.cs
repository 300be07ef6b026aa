/*
 * A modal popup for one adventure stage. The stage id given to the constructor is kept and passed
 * to the PVE BattleWindow that the duel button opens. The upgrade button opens a
 * BattleUpgradeWindow over this one.
 */
using Battle;
using FairyGUI;
using GameLib.NotificationCenter;

namespace EducationUI
{
	/// <summary>
	/// The team before an adventure stage: the duel button starts the stage's battle.
	/// </summary>
	public class BattleTeamChooseWindow : Window, IPopupWindow
	{
		public BattleTeamChooseNode mainNode;
		readonly int _stageId;

		public string ResourceName
		{
			get { return "BattleTeamChooseNode"; }
		}

		public GComponent MainNode
		{
			get { return contentPane; }
		}

		public BattleTeamChooseWindow(int stageId)
		{
			modal = true;
			_stageId = stageId;
			mainNode = (BattleTeamChooseNode)UIPackage.CreateObject("EducationUI", "BattleTeamChooseNode");
			contentPane = mainNode;
			mainNode.closeButton.onClick.Add(() => PopupManager.Instance.HideWindow(this));
			mainNode.duleBtn.onClick.Add(OnClickDule);
			mainNode.upgradeBtn.onClick.Add(() => PopupManager.Instance.ShowWindow(new BattleUpgradeWindow()));
		}

		void OnClickDule()
		{
			// This window is hidden before the battle window is shown, and the guide is told only
			// after both steps.
			PopupManager.Instance.HideWindow(this);
			PopupManager.Instance.ShowWindow(new BattleWindow(BattleModeType.PVE, _stageId));
			NotificationCenter.Default.Post(GuideNotification.GuideBattleBeginNotification, this, null);
		}
	}
}
