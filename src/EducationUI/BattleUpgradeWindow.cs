using FairyGUI;

namespace EducationUI
{
	/// <summary>
	/// The cowboys' upgrade, opened after an adventure battle.
	/// </summary>
	public class BattleUpgradeWindow : Window, IPopupWindow
	{
		public BattleUpgradeNode mainNode;

		public string ResourceName
		{
			get { return "BattleUpgradeNode"; }
		}

		public GComponent MainNode
		{
			get { return contentPane; }
		}

		public BattleUpgradeWindow()
		{
			modal = true;
			mainNode = (BattleUpgradeNode)UIPackage.CreateObject("EducationUI", "BattleUpgradeNode");
			contentPane = mainNode;
			mainNode.closeButton.onClick.Add(() => PopupManager.Instance.HideWindow(this));
		}
	}
}
