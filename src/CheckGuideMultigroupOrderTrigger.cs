/*
 * Decides whether the multigroup-order guide step may start. It re-runs whenever a popup closes or
 * a system unlocks. CheckTrigger then walks the education UI state and ends on the unlock data for
 * "multigroupOrder". The constructor registers both notifications under one key, and
 * ClearNotification removes the same name, key and handler pairs so the handler stops firing once
 * the trigger is cleared.
 */
using GameLib.NotificationCenter;

/**
 *  统一订单处理条件触发器
 */
public class CheckGuideMultigroupOrderTrigger:GuideTrigger
{
    private const string CheckGuideMultigroupOrderTriggerKey = "CheckGuideMultigroupOrderTrigger";

    /// <summary>
    /// 构造函数.
    /// </summary>
    public CheckGuideMultigroupOrderTrigger()
    {
        NotificationCenter.Default.Register("PopupWindowOnHideNotification", CheckGuideMultigroupOrderTriggerKey, PopupHideOrUnlockEvent);
        NotificationCenter.Default.Register("GuideUnlockSystemNotification", CheckGuideMultigroupOrderTriggerKey, PopupHideOrUnlockEvent);
    }

    private void PopupHideOrUnlockEvent(NotificationMessage msg)
    {
        CheckCanOperation();
    }


    /// <summary>
    /// 子类需要清理自己的消息.
    /// </summary>
    protected override void ClearNotification()
    {
        NotificationCenter.Default.RemoveRegister("PopupWindowOnHideNotification", CheckGuideMultigroupOrderTriggerKey, PopupHideOrUnlockEvent);
        NotificationCenter.Default.RemoveRegister("GuideUnlockSystemNotification", CheckGuideMultigroupOrderTriggerKey, PopupHideOrUnlockEvent);
    }

    /**
     *  检测
     */
    protected override void CheckTrigger()
    {
        // Reset first so that every early return below leaves the trigger off.
        this.Triggered = false;

        if (EducationUI.EducationNode.educationNode == null)
        {
            return;
        }

        // 检测是否有弹出窗口
        var topWindow = SingletonData<PopupManager>.Instance.GetTopWindow();
        if (topWindow != null)
        {
            return;
        }

        // Three UI states must all hold, checked in this order: the selected page is "trade", the
        // trade node's tradeType is "trade" and its type is "order".
        if (EducationUI.EducationNode.educationNode.page.selectedPage != "trade")
        {
            return;
        }

        if (EducationUI.EducationNode.educationNode.tradeNode.tradeType != "trade")
        {
            return;
        }
        if (EducationUI.EducationNode.educationNode.tradeNode.type != "order")
        {
            return;
        }

        this.Triggered = DataHandler<UnlockSystemDataHandler>.Instance.isSystemUnlocked("multigroupOrder", null);
    }
}
