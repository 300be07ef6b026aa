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

		/// <summary>
		/// The first cowboy's cell, or null when the player has none.
		/// </summary>
		public BattlePrepareHeroCellNode getHeroCellNode()
		{
			var list = mainNode.heroList;
			return list.numChildren > 0 ? (BattlePrepareHeroCellNode)list.GetChildAt(0) : null;
		}
	}
}
