/*
 * Opens the cup rank as a modal popup. It binds the Champion package first, so
 * ChampionRivalWindow, opened from here, can create its content without binding again. The cup
 * count is fetched each time the window is shown; the callback fills the label and sets
 * isGuideReloadView.
 */
using ChampionUI;
using FairyGUI;
using GameLib.NotificationCenter;

/// <summary>
/// The cup rank: asks the server for the player's cups (isGuideReloadView once shown); the battle
/// button opens the rivals.
/// </summary>
public class ChampionMainWindow : Window, IPopupWindow
{
	public ChampionMainNode mainNode;
	public bool isGuideReloadView;

	public string ResourceName
	{
		get { return "ChampionMainNode"; }
	}

	public GComponent MainNode
	{
		get { return contentPane; }
	}

	public ChampionMainWindow()
	{
		UIPackage.AddPackage("UI/ChampionUI");
		ChampionUIBinder.BindAll();
		modal = true;
		mainNode = (ChampionMainNode)UIPackage.CreateObject("ChampionUI", "ChampionMainNode");
		contentPane = mainNode;
		mainNode.closeButton.onClick.Add(() => PopupManager.Instance.HideWindow(this));
		mainNode.battleBtn.onClick.Add(OnClickBattle);
	}

	protected override void OnShown()
	{
		// The count is asked for on every show, and the label keeps its old text until the answer
		// arrives.
		DataHandler<CupRankDataHandler>.Instance.GetInfoEvent(cup =>
		{
			mainNode.cupLabel.text = cup.ToString();
			isGuideReloadView = true;
		});
	}

	void OnClickBattle()
	{
		PopupManager.Instance.ShowWindow(new ChampionRivalWindow());
		NotificationCenter.Default.Post(GuideNotification.GuideStepChampionRivalNotification, this, null);
	}
}
