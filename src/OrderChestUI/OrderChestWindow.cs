/*
 * Reuses OpenPackageWindow's node for the order chest: the constructor swaps the close button for
 * the open button. A tap locks the button, tells the guide and sends "openRewardBox" over the
 * order module's web socket. The answer unlocks the button. On success it applies the changed
 * objects, closes this window and opens OrdersChestRewardWindow with the reward id.
 */
using System.Collections.Generic;
using GameHTTP;
using GameLib.NotificationCenter;

/// <summary>
/// The full order chest, opened with its open button; the server's answer shows its rewards.
/// </summary>
public class OrderChestWindow : OpenPackageWindow, IPopupWindow
{
	public new string ResourceName
	{
		get { return "OrderChestWindow"; }
	}

	public OrderChestWindow()
	{
		mainNode.contentLabel.text = Common.LocalizedStringForKey("order_chest");
		mainNode.closeButton.visible = false;
		mainNode.openPackageBtn.visible = true;
		mainNode.openPackageBtn.onClick.Add(OpenChest);
	}

	/// <summary>
	/// Nothing runs on show; the rewards appear only after the open button is used.
	/// </summary>
	protected override void OnShown()
	{
	}

	void OpenChest()
	{
		// Locked until the answer arrives, so taps while waiting send no second request.
		mainNode.openPackageBtn.touchable = false;
		NotificationCenter.Default.Post(GuideNotification.GuideStepInTouchOpenChestButtonNotification, this, null);
		WebSocketRequest.CreateRequest(OrderDataHandler.WebSocketModuleOrder, "openRewardBox", OpenChestHandler).RequestStart();
	}

	void OpenChestHandler(HTTPRequest request, HTTPMessage response)
	{
		mainNode.openPackageBtn.touchable = true;
		// On an error the window stays open and the button, now touchable again, can be tried
		// again.
		if (response.ErrorCode != ServerErrorCode.NO_ERROR)
		{
			return;
		}
		// Read before the changed objects are applied and the window is swapped.
		int rewardId = DataHandler<OrderDataHandler>.Instance.RewardId;
		// A response without "changeObject" passes an empty dictionary instead of null.
		ConfigHandler<ModuleManager>.Instance.SetObjects(response.Data.toDictionary().dictValueForKey("changeObject", null) ?? new Dictionary<string, object>());
		PopupManager.Instance.HideWindow(this);
		PopupManager.Instance.ShowWindow(new OrdersChestRewardWindow(rewardId));
	}
}
