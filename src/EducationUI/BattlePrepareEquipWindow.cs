using FairyGUI;
using GameLib.NotificationCenter;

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

		protected override void OnShown()
		{
			// A forge closing over this window shows the new levels.
			NotificationCenter.Default.Register("PopupWindowOnHideNotification", this, msg => mainNode.Reload());
		}

		protected override void OnHide()
		{
			NotificationCenter.Default.RemoveRegister(this);
		}
	}
}
