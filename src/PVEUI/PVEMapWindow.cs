/*
 * Uses the PVEUI package and bindings that PVEAdventureWindow's constructor loads, since its
 * constructor adds neither. Each show refills the list from the chapter ids. Chapters beyond the
 * player's own are grayed, and taps on them are ignored. A chosen chapter is redrawn in the
 * adventure window passed in, and the map closes.
 */
using FairyGUI;
using GameLib.NotificationCenter;
using PVEUI;

/// <summary>
/// The map of the chapters: an open chapter, once chosen, is shown in the adventure.
/// </summary>
public class PVEMapWindow : Window, IPopupWindow
{
	public PVEMapNode mainNode;
	readonly PVEAdventureWindow _adventureWindow;

	public string ResourceName
	{
		get { return "PVEMapNode"; }
	}

	public GComponent MainNode
	{
		get { return contentPane; }
	}

	public PVEMapWindow(PVEAdventureWindow adventureWindow)
	{
		modal = true;
		_adventureWindow = adventureWindow;
		mainNode = (PVEMapNode)UIPackage.CreateObject("PVEUI", "PVEMapNode");
		contentPane = mainNode;
		mainNode.closeButton.onClick.Add(() => PopupManager.Instance.HideWindow(this));
	}

	protected override void OnShown()
	{
		var pveData = DataHandler<PveDataHandler>.Instance;
		// Cells return to the pool and are reused, so a second show does not double the list.
		mainNode.list.RemoveChildrenToPool();
		foreach (var chapterId in pveData.GetChapterIds())
		{
			var cell = (PVEMapCellNode)mainNode.list.AddItemFromPool();
			cell.chapterId = chapterId;
			cell.name = "chapter" + chapterId;
			cell.bg.title = chapterId.ToString();
			// With the player at chapter 2, chapters 1 and 2 are live and 3 is grayed.
			cell.bg.grayed = chapterId > pveData.PveUserData.ChapterId;
			int id = chapterId;
			cell.bg.onClick.Add(() => OnClickChapter(id));
		}
		// Posted after the cells exist, so a guide step can find them by name.
		NotificationCenter.Default.Post(GuideNotification.GuidePveEnterMapNotification, this, null);
	}

	void OnClickChapter(int chapterId)
	{
		// Matches the graying: a grayed chapter does nothing on a tap.
		if (chapterId > DataHandler<PveDataHandler>.Instance.PveUserData.ChapterId)
		{
			return;
		}
		// The first look at a chapter is remembered ("chapter2", ...).
		Common.SetBoolToUserDefaults(true, string.Format("chapter{0}", chapterId));
		// Redraws the adventure before this window closes, so the chosen chapter is already shown
		// beneath it.
		_adventureWindow.ShowChapter(chapterId);
		PopupManager.Instance.HideWindow(this);
	}
}
