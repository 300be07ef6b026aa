/*
 * Shows a battle's outcome over the battle window, picking the result page from the status.
 * Confirm hides this window and, if the battle window is then on top, hides it too. It then opens
 * the upgrade window and posts the guide notification with the stage id.
 */
using Battle;
using EducationUI;
using FairyGUI;
using GameLib.NotificationCenter;

namespace BattleOverUI
{
	/// <summary>
	/// The result of an adventure battle over the battle; its confirm button leaves the battle and
	/// opens the cowboys' upgrade.
	/// </summary>
	public class BattlePVEResultWindow : Window, IPopupWindow
	{
		public BattlePVEResultNode mainNode;
		readonly int _stageId;

		public string ResourceName
		{
			get { return "BattlePVEResultNode"; }
		}

		public GComponent MainNode
		{
			get { return contentPane; }
		}

		public BattlePVEResultWindow(BattleResultStatus result, int stageId)
		{
			_stageId = stageId;
			UIPackage.AddPackage("UI/BattleUI");
			UIObjectFactory.SetPackageItemExtension(BattlePVEResultNode.URL, typeof(BattlePVEResultNode));
			modal = true;
			mainNode = (BattlePVEResultNode)UIPackage.CreateObject("BattleUI", "BattlePVEResultNode");
			contentPane = mainNode;
			mainNode.resultStatus = result.toInt();
			mainNode.result.selectedIndex = mainNode.resultStatus;
			mainNode.confirmButton.onClick.Add(OnClickConfirm);
		}

		void OnClickConfirm()
		{
			PopupManager.Instance.HideWindow(this);
			// Read after this window is hidden, so the battle window beneath it is the top one; if
			// another window is on top, the battle stays open.
			var battleWindow = PopupManager.Instance.GetTopWindow() as BattleWindow;
			if (battleWindow != null)
			{
				PopupManager.Instance.HideWindow(battleWindow);
			}
			PopupManager.Instance.ShowWindow(new BattleUpgradeWindow());
			NotificationCenter.Default.Post(GuideNotification.GuideBattleEndDevelopCowboyNotification, this, _stageId);
		}
	}
}
