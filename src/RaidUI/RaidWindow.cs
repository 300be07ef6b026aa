/*
 * The constructor loads the package, registers the node classes and fills the list once with
 * chapters 1 to 3. Each cell is named "chapter" plus its number. A cell's button opens a raid
 * BattleWindow for that chapter. GetCellNode finds a cell by that name.
 */
using Battle;
using FairyGUI;
using RaidUI;

/// <summary>
/// The raid chapters: one cell for each; a cell starts the chapter's battle.
/// </summary>
public class RaidWindow : Window, IPopupWindow
{
	public RaidNode mainNode;

	/// <summary>
	/// Also the highest chapter id that GetCellNode can find.
	/// </summary>
	const int ChapterCount = 3;

	public string ResourceName
	{
		get { return "RaidNode"; }
	}

	public GComponent MainNode
	{
		get { return contentPane; }
	}

	public RaidWindow()
	{
		UIPackage.AddPackage("UI/RaidUI");
		UIObjectFactory.SetPackageItemExtension(RaidNode.URL, typeof(RaidNode));
		UIObjectFactory.SetPackageItemExtension(RaidChapterCellNode.URL, typeof(RaidChapterCellNode));
		modal = true;
		mainNode = (RaidNode)UIPackage.CreateObject("RaidUI", "RaidNode");
		contentPane = mainNode;
		mainNode.closeButton.onClick.Add(() => PopupManager.Instance.HideWindow(this));
		for (int chapter = 1; chapter <= ChapterCount; chapter++)
		{
			var cell = (RaidChapterCellNode)mainNode.chapterList.AddItemFromPool();
			cell.name = "chapter" + chapter;
			cell.bg.title = chapter.ToString();
			// A copy is needed: the lambda would otherwise capture the shared loop variable and
			// every button would open chapter 4.
			int chapterId = chapter;
			cell.bg.onClick.Add(() => PopupManager.Instance.ShowWindow(new BattleWindow(BattleModeType.Raid, chapterId)));
		}
	}

	public RaidChapterCellNode GetCellNode(int chapterId)
	{
		// Null when no child has that name or it is not a chapter cell.
		return mainNode.chapterList.GetChild("chapter" + chapterId) as RaidChapterCellNode;
	}
}
