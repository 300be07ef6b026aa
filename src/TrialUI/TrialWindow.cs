/*
 * Registers the TrialUI classes itself, then builds cells for levels 1 to 3. Each opens a
 * Trial-mode BattleWindow for its level, and GetGuideTrialCellNode returns the first cell.
 */
using Battle;
using FairyGUI;
using TrialUI;

/// <summary>
/// The trials: one cell for each level; a cell starts the trial's battle.
/// </summary>
public class TrialWindow : Window, IPopupWindow
{
	public TrialNode mainNode;

	const int TrialCount = 3;

	public string ResourceName
	{
		get { return "TrialNode"; }
	}

	public GComponent MainNode
	{
		get { return contentPane; }
	}

	public TrialWindow()
	{
		UIPackage.AddPackage("UI/TrialUI");
		UIObjectFactory.SetPackageItemExtension(TrialNode.URL, typeof(TrialNode));
		UIObjectFactory.SetPackageItemExtension(TrialCellNode.URL, typeof(TrialCellNode));
		modal = true;
		mainNode = (TrialNode)UIPackage.CreateObject("TrialUI", "TrialNode");
		contentPane = mainNode;
		mainNode.closeButton.onClick.Add(() => PopupManager.Instance.HideWindow(this));
		for (int level = 1; level <= TrialCount; level++)
		{
			var cell = (TrialCellNode)mainNode.trialList.AddItemFromPool();
			cell.trialLevel = level;
			cell.name = "trial" + level;
			cell.bg.title = level.ToString();
			// The for variable is shared by all iterations and ends at 4; without this copy every
			// cell would open level 4.
			int trialLevel = level;
			cell.bg.onClick.Add(() => PopupManager.Instance.ShowWindow(new BattleWindow(BattleModeType.Trial, trialLevel)));
		}
	}

	/// <summary>
	/// The trial the guide shows: the first.
	/// </summary>
	public TrialCellNode GetGuideTrialCellNode()
	{
		return mainNode.trialList.numChildren > 0 ? (TrialCellNode)mainNode.trialList.GetChildAt(0) : null;
	}
}
