/*
 * Builds all content in the constructor. It loads the package and binds the classes before
 * creating the node, lists each reward of rewardId as one localized line, and wires close. On show
 * it posts a guide notification, so a guide step can wait for the rewards to be visible.
 */
using FairyGUI;

/// <summary>
/// What the opened order chest gave, until its close button.
/// </summary>
public class OrdersChestRewardWindow : Window, IPopupWindow
{
	public OrderChestUI.OrdersChestRewardNode mainNode;

	public string ResourceName
	{
		get { return "OrdersChestRewardWindow"; }
	}

	public GComponent MainNode
	{
		get { return mainNode; }
	}

	public OrdersChestRewardWindow(int rewardId)
	{
		UIPackage.AddPackage("UI/OrderChestUI");
		// Must run before CreateInstance, which casts to the bound type.
		OrderChestUI.OrderChestUIBinder.BindAll();
		modal = true;
		mainNode = OrderChestUI.OrdersChestRewardNode.CreateInstance();
		contentPane = mainNode;
		string text = string.Empty;
		foreach (var reward in ConfigHandler<RewardDataHandler>.Instance.GetRewardList(rewardId))
		{
			// Each reward adds a line such as "Gold x10\n"; an empty reward list leaves the label
			// blank.
			text += Common.LocalizedStringForKey(reward.Key) + " x" + reward.Count + "\n";
		}
		mainNode.contentNode.rewardLabel.text = text;
		mainNode.contentNode.closeButton.onClick.Add(() => PopupManager.Instance.HideWindow(this));
	}

	protected override void OnShown()
	{
		GameLib.NotificationCenter.NotificationCenter.Default.Post(GuideNotification.GuideStepPieceRewardShowNotification, this, null);
	}
}
