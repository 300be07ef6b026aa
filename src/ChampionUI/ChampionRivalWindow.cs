/*
 * Fetches the rivals each time the window is shown and refills the list with one cell per name, in
 * the order received. A fight click hides this window, starts the fight against that name and
 * posts the guide step.
 */
using System.Collections.Generic;
using ChampionUI;
using FairyGUI;
using GameLib.NotificationCenter;

/// <summary>
/// The rivals of the cup rank, matched by the server (isGuideReloadView once shown); a rival's
/// fight button fights it and goes back to the cup rank.
/// </summary>
public class ChampionRivalWindow : Window, IPopupWindow
{
	public ChampionRivalNode mainNode;
	public bool isGuideReloadView;

	public string ResourceName
	{
		get { return "ChampionRivalNode"; }
	}

	public GComponent MainNode
	{
		get { return contentPane; }
	}

	public ChampionRivalWindow()
	{
		modal = true;
		mainNode = (ChampionRivalNode)UIPackage.CreateObject("ChampionUI", "ChampionRivalNode");
		contentPane = mainNode;
		mainNode.closeButton.onClick.Add(() => PopupManager.Instance.HideWindow(this));
	}

	protected override void OnShown()
	{
		DataHandler<CupRankDataHandler>.Instance.GetRivalListEvent(OnRivalList);
	}

	void OnRivalList(List<string> rivals)
	{
		// The answer can arrive after the window is disposed; its list is then left untouched.
		if (isDisposed)
		{
			return;
		}
		// The old cells go back to the pool first, so a repeated answer replaces the list instead
		// of adding to it.
		mainNode.list.RemoveChildrenToPool();
		foreach (var rival in rivals)
		{
			var cell = (ChampionRivalCellNode)mainNode.list.AddItemFromPool();
			cell.nameLabel.text = rival;
			cell.fightingBtn.onClick.Add(() => OnClickFight(rival));
		}
		isGuideReloadView = true;
	}

	public ChampionRivalCellNode getEnemyNode(int index)
	{
		// Gives null when the list has fewer than index + 1 cells, for example before the rivals
		// arrive.
		return index < mainNode.list.numChildren ? (ChampionRivalCellNode)mainNode.list.GetChildAt(index) : null;
	}

	void OnClickFight(string rival)
	{
		PopupManager.Instance.HideWindow(this);
		DataHandler<CupRankDataHandler>.Instance.Fight(rival);
		NotificationCenter.Default.Post(GuideNotification.GuideStepChampionRivalBattleNotification, this, null);
	}
}
