using EducationUI;
using FairyGUI;
using GameLib.NotificationCenter;
using PVEUI;

/// <summary>
/// The adventure: the stages of a chapter (the player's own unless another is chosen on the map),
/// the battle button for the chosen stage, the idle reward and the map.
/// </summary>
public class PVEAdventureWindow : Window, IPopupWindow
{
	public PVEAdventureNode mainNode;
	int _selectedStageId;

	public string ResourceName
	{
		get { return "PVEAdventureNode"; }
	}

	public GComponent MainNode
	{
		get { return contentPane; }
	}

	public PVEAdventureWindow(bool isNewbie)
	{
		UIPackage.AddPackage("UI/PVEUI");
		PVEUIBinder.BindAll();
		modal = true;
		mainNode = (PVEAdventureNode)UIPackage.CreateObject("PVEUI", "PVEAdventureNode");
		contentPane = mainNode;
		mainNode.closeButton.onClick.Add(() => PopupManager.Instance.HideWindow(this));
		mainNode.mapBtn.onClick.Add(() => PopupManager.Instance.ShowWindow(new PVEMapWindow(this)));
		mainNode.getBtn.onClick.Add(OnClickGet);
		mainNode.guideTouchNode.onClick.Add(OnClickBattle);
		// A newbie's first adventure shows only the battle of the first stage.
		mainNode.mapBtn.visible = !isNewbie;
		mainNode.getBtn.visible = !isNewbie;
	}

	protected override void OnShown()
	{
		ShowChapter(DataHandler<PveDataHandler>.Instance.PveUserData.ChapterId);
		NotificationCenter.Default.Post(GuideNotification.GuidePveMapNotification, this, null);
	}

	public void ShowChapter(int chapterId)
	{
		var pveData = DataHandler<PveDataHandler>.Instance;
		_selectedStageId = pveData.PveUserData.StageId;
		mainNode.chapterLabel.text = chapterId.ToString();
		var list = mainNode.checkpointNode.list;
		list.RemoveChildrenToPool();
		foreach (var stageId in pveData.GetStageIds(chapterId))
		{
			var cell = (PVEStageCellNode)list.AddItemFromPool();
			cell.stageId = stageId;
			cell.name = "stage" + stageId;
			cell.bg.title = stageId.ToString();
			cell.bg.grayed = stageId > pveData.PveUserData.StageId;
			int id = stageId;
			cell.bg.onClick.Add(() => OnClickStage(id));
		}
	}

	public PVEStageCellNode getStageCellNode(int stageId)
	{
		var list = mainNode.checkpointNode.list;
		for (int i = 0; i < list.numChildren; i++)
		{
			var cell = (PVEStageCellNode)list.GetChildAt(i);
			if (cell.stageId == stageId)
			{
				return cell;
			}
		}
		return null;
	}

	/// <summary>
	/// A stage that is passed or is the next to play can be chosen.
	/// </summary>
	void OnClickStage(int stageId)
	{
		if (stageId > DataHandler<PveDataHandler>.Instance.PveUserData.StageId)
		{
			return;
		}
		_selectedStageId = stageId;
		Common.SetBoolToUserDefaults(true, "GuideTouchPveStageStep");
		NotificationCenter.Default.Post(GuideNotification.GuideTouchPveStageStepNotification, this, stageId);
	}

	void OnClickBattle()
	{
		PopupManager.Instance.ShowWindow(new BattleTeamChooseWindow(_selectedStageId));
		NotificationCenter.Default.Post(GuideNotification.GuideShowBattleChooseWindowNotification, this, null);
	}

	void OnClickGet()
	{
		DataHandler<PveDataHandler>.Instance.GetIdleReward();
		NotificationCenter.Default.Post(GuideNotification.GuideTouchPveGetBtnStepNotification, this, null);
	}
}
