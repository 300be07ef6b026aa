using FairyGUI;

namespace EducationUI
{
	/// <summary>
	/// The team's equipment, opened from the team on the battle ground.
	/// </summary>
	public class BattlePrepareEquipWindow : Window, IPopupWindow
	{
		public BattlePrepareEquipNode mainNode;

		public string ResourceName
		{
			get { return "BattlePrepareEquipNode"; }
		}

		public GComponent MainNode
		{
			get { return contentPane; }
		}

		public BattlePrepareEquipWindow()
		{
			modal = true;
			mainNode = (BattlePrepareEquipNode)UIPackage.CreateObject("EducationUI", "BattlePrepareEquipNode");
			contentPane = mainNode;
			mainNode.closeButton.onClick.Add(() => PopupManager.Instance.HideWindow(this));
		}
	}
}
