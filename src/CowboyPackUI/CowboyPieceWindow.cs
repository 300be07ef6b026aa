/*
 * Adds and binds the package itself before creating its node. It fills the title with the count
 * over the needed count and the button with the gold cost. When Compose returns null it shows a
 * lack-of-resource popup and leaves the window open.
 */
using FairyGUI;

/// <summary>
/// A cowboy's pieces: the hire button makes the cowboy of them and closes the window.
/// </summary>
public class CowboyPieceWindow : Window, IPopupWindow
{
	public CowboyPackUI.CowboyPieceWindowNode mainNode;

	public string ResourceName
	{
		get { return "CowboyPieceWindow"; }
	}

	public GComponent MainNode
	{
		get { return mainNode; }
	}

	public CowboyPieceWindow(CowboyPieceData piece)
	{
		UIPackage.AddPackage("UI/CowboyPackUI");
		CowboyPackUI.CowboyPackUIBinder.BindAll();
		modal = true;
		mainNode = CowboyPackUI.CowboyPieceWindowNode.CreateInstance();
		contentPane = mainNode;
		mainNode.mainNode.title.text = Common.LocalizedStringForKey("cowboy_piece_" + piece.Id) + " " + piece.Count + "/" + piece.NeedCount;
		mainNode.mainNode.hireBtn.title = piece.NeedGold + " " + Common.LocalizedStringForKey("resourceGold");
		mainNode.closeButton.onClick.Add(() => PopupManager.Instance.HideWindow(this));
		mainNode.mainNode.hireBtn.onClick.Add(() =>
		{
			// A null result from Compose counts as failure, and the gold cost is passed as the
			// amount that is lacking.
			if (DataHandler<CowboyPieceDataHandler>.Instance.Compose(piece.Id) == null)
			{
				PopupManager.ProcessErrorCodeForLackCount(ServerErrorCode.OBJECT_NOT_ENOUGH, piece.NeedGold, null);
				return;
			}
			PopupManager.Instance.HideWindow(this);
		});
	}
}
