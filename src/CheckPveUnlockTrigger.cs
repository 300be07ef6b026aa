/*
 * Starts the PVE guide when three conditions hold: the education screen shows the configured tab,
 * no popup is open, and "pveBattle" is unlocked. Only tab changes and the end of a tab unlock
 * animation re-run the check. Unlocking the system on its own therefore does nothing until the
 * player changes tabs or an unlock animation ends.
 */
using GameLib.NotificationCenter;

/**
 *  检测是否解锁PVE条件触发器
 */
public class CheckPveUnlockTrigger:GuideTrigger
{
    private const string CheckPveUnlockTriggerKey = "CheckPveUnlockTrigger";

    /// <summary>
    /// 构造函数.
    /// </summary>
    public CheckPveUnlockTrigger()
    {
        NotificationCenter.Default.Register("EducationTabChangeNotification", CheckPveUnlockTriggerKey, TabChangeEvent);
        NotificationCenter.Default.Register("EducationTabUnlcokAnimationEndNotification", CheckPveUnlockTriggerKey, TabChangeEvent);
    }

    private void TabChangeEvent(NotificationMessage msg)
    {
        CheckCanOperation();
    }


    /// <summary>
    /// 子类需要清理自己的消息.
    /// </summary>
    protected override void ClearNotification()
    {
        NotificationCenter.Default.RemoveRegister("EducationTabChangeNotification", CheckPveUnlockTriggerKey, TabChangeEvent);
        NotificationCenter.Default.RemoveRegister("EducationTabUnlcokAnimationEndNotification", CheckPveUnlockTriggerKey, TabChangeEvent);
    }

    /**
     *  检测
     */
    protected override void CheckTrigger()
    {
        // Reset first so that every early return leaves the trigger off.
        this.Triggered = false;

        if (EducationUI.EducationNode.educationNode == null)
        {
            return;
        }

        // 检测是否有弹出窗口
        var topWindow = SingletonData<PopupManager>.Instance.GetTopWindow();
        // Popup hide is not registered here, so a check blocked by a popup is not retried when
        // that popup closes.
        if (topWindow != null)
        {
            return;
        }

        // TabName must equal the selected page exactly; there is no wildcard value in this
        // trigger.
        string tabName = this.GuideConfig.Trigger.TabName;
        if (EducationUI.EducationNode.educationNode.page.selectedPage != tabName)
        {
            return;
        }

        // The final result is whatever the unlock data reports for "pveBattle".
        this.Triggered = DataHandler<UnlockSystemDataHandler>.Instance.isSystemUnlocked("pveBattle", null);
    }
}
