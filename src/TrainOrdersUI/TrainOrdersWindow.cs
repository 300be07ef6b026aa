/*
 * Builds the order rows once from the handler's orders. While the window is shown, a FairyGUI
 * timer started in OnShown and removed in OnHide refreshes the countdown.
 */
using FairyGUI;
using GameLib.NotificationCenter;

/// <summary>
/// The alliance's train orders: the time left before the train leaves, each order with what the
/// members have brought; an order's view button shows who brought what.
/// </summary>
public class TrainOrdersWindow : Window, IPopupWindow
{
	public TrainOrdersUI.TrainOrdersNode mainNode;

	public string ResourceName
	{
		get { return "TrainOrdersWindow"; }
	}

	public GComponent MainNode
	{
		get { return mainNode; }
	}

	public TrainOrdersWindow()
	{
		UIPackage.AddPackage("UI/TrainOrdersUI");
		TrainOrdersUI.TrainOrdersUIBinder.BindAll();
		modal = true;
		mainNode = TrainOrdersUI.TrainOrdersNode.CreateInstance();
		contentPane = mainNode;
		var handler = DataHandler<TrainOrderDataHandler>.Instance;
		var content = mainNode.contentNode;
		// Fills the label at once, because the first timer tick comes a second after showing.
		ShowLeftTime(null);
		foreach (var order in handler.GetOrders())
		{
			var cell = (TrainOrdersUI.TrainOrdersCellNode)content.trainOrderList.AddItemFromPool();
			string key = order.stringValue("key", null);
			cell.title.text = Common.LocalizedStringForKey(key) + " x" + order.intValue("count", 0);
			// For example, 4 brought of a count of 10 shows "4/10".
			cell.progressLabel.text = TrainOrderDataHandler.GetContributedCount(order) + "/" + order.intValue("count", 0);
			// Each foreach iteration has its own order variable, so every button opens its own
			// order.
			cell.viewBtn.onClick.Add(() => PopupManager.Instance.ShowWindow(new ContributionsWindow(order)));
		}
		mainNode.closeButton.onClick.Add(() => PopupManager.Instance.HideWindow(this));
	}

	protected override void OnShown()
	{
		// Repeat count 0 runs until removed.
		Timers.inst.Add(1f, 0, ShowLeftTime);
		NotificationCenter.Default.Post(GuideNotification.GuideStepInTrainOrderOpenedNotification, this, null);
	}

	protected override void OnHide()
	{
		Timers.inst.Remove(ShowLeftTime);
	}

	void ShowLeftTime(object param)
	{
		int leftTime = DataHandler<TrainOrderDataHandler>.Instance.LeftTime;
		// 3725 seconds gives 01:02:05; hours don't wrap, so 100000 gives 27:46:40.
		mainNode.contentNode.topNode.timeLabel.text = string.Format("{0:00}:{1:00}:{2:00}", leftTime / 3600, leftTime / 60 % 60, leftTime % 60);
	}
}
