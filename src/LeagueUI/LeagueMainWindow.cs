using System.Collections.Generic;
using Battle;
using FairyGUI;
using GameHTTP;
using GameLib.NotificationCenter;
using LeagueUI;

/// <summary>
/// The league: asks the server for the enemies to fight, lists them (isGuideReloadView once they
/// are shown); an enemy's battle button starts a league battle.
/// </summary>
public class LeagueMainWindow : Window, IPopupWindow
{
	public LeagueMainNode mainNode;
	public bool isGuideReloadView;

	public string ResourceName
	{
		get { return "LeagueMainNode"; }
	}

	public GComponent MainNode
	{
		get { return contentPane; }
	}

	public LeagueMainWindow()
	{
		UIPackage.AddPackage("UI/LeagueUI");
		UIObjectFactory.SetPackageItemExtension(LeagueMainNode.URL, typeof(LeagueMainNode));
		UIObjectFactory.SetPackageItemExtension(LeagueEnemyCellNode.URL, typeof(LeagueEnemyCellNode));
		modal = true;
		mainNode = (LeagueMainNode)UIPackage.CreateObject("LeagueUI", "LeagueMainNode");
		contentPane = mainNode;
		mainNode.closeButton.onClick.Add(() => PopupManager.Instance.HideWindow(this));
	}

	protected override void OnShown()
	{
		ConfigHandler<LeagueDataHandler>.Instance.GetEnemyListEvent(OnEnemyList);
	}

	void OnEnemyList(List<string> enemies)
	{
		if (isDisposed)
		{
			return;
		}
		mainNode.list.RemoveChildrenToPool();
		foreach (var enemy in enemies)
		{
			var cell = (LeagueEnemyCellNode)mainNode.list.AddItemFromPool();
			cell.nameLabel.text = enemy;
			cell.battleButton.onClick.Add(OnClickBattle);
		}
		isGuideReloadView = true;
		NotificationCenter.Default.Post(GuideNotification.GuideStepLeagueGetListNotification, this, null);
	}

	/// <summary>
	/// The enemy the guide shows: the first of the list.
	/// </summary>
	public LeagueEnemyCellNode getGuideFirstEnemyNode()
	{
		return mainNode.list.numChildren > 0 ? (LeagueEnemyCellNode)mainNode.list.GetChildAt(0) : null;
	}

	void OnClickBattle()
	{
		PopupManager.Instance.ShowWindow(new BattleWindow(BattleModeType.League, 1));
		NotificationCenter.Default.Post(GuideNotification.GuideStepLeagueBattleInNotification, this, null);
	}
}
