/*
 * A modal popup that lists the player's card packs and cowboy pieces. The constructor registers
 * the UI package, builds the node and wires its clicks. Tapping a pack opens it through the
 * package handler and shows its rewards. Tapping a piece opens that piece's window. While the
 * window is shown, the node reloads on piece changes and on "PopupWindowOnHideNotification", and
 * OnHide drops both registrations.
 */
using FairyGUI;
using GameLib.NotificationCenter;

/// <summary>
/// The player's card packs and cowboy pieces: a pack opens with a tap, a piece shows what it makes.
/// </summary>
public class CowboyWindow : Window, IPopupWindow
{
	public CowboyPackUI.CowboyNode mainNode;

	public string ResourceName
	{
		get { return "CowboyWindow"; }
	}

	public GComponent MainNode
	{
		get { return mainNode; }
	}

	public CowboyWindow()
	{
		UIPackage.AddPackage("UI/CowboyPackUI");
		CowboyPackUI.CowboyPackUIBinder.BindAll();
		modal = true;
		mainNode = CowboyPackUI.CowboyNode.CreateInstance();
		contentPane = mainNode;
		mainNode.closeButton.onClick.Add(() => PopupManager.Instance.HideWindow(this));
		mainNode.cowboyPackageList.onClickItem.Add(context =>
		{
			var data = (CowboyPackageData)((GObject)context.data).data;
			// OpenPackage returns false when no pack is held, so then no reward window appears.
			if (DataHandler<CowboyPackageDataHandler>.Instance.OpenPackage(data.Id))
			{
				PopupManager.Instance.ShowWindow(new OpenPackageWindow(data));
			}
		});
		mainNode.pieceList.onClickItem.Add(context => PopupManager.Instance.ShowWindow(new CowboyPieceWindow((CowboyPieceData)((GObject)context.data).data)));
		mainNode.Reload();
	}

	protected override void OnShown()
	{
		NotificationCenter.Default.Register(CowboyPieceDataHandler.CowboyPieceDataReload, this, msg => mainNode.Reload());
		NotificationCenter.Default.Register("PopupWindowOnHideNotification", this, msg => mainNode.Reload());
	}

	protected override void OnHide()
	{
		NotificationCenter.Default.RemoveRegister(this);
	}
}
