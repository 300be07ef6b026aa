/*
 * Starts the daily-reward guide when the "manto" page is selected, no popup is open and
 * "dailyReward" is unlocked. Checks run on tab changes, the manto unlock animation end
 * notification and system unlocks. Popup hide is not registered, so a check blocked by a popup is
 * not retried when that popup closes.
 */
using GameLib.NotificationCenter;

/**
 *  每日奖励条件触发器
 */
public class DailyRewardTrigger:GuideTrigger
{
    private const string DailyRewardTriggerKey = "DailyRewardTrigger";

    /// <summary>
    /// 构造函数.
    /// </summary>
    public DailyRewardTrigger()
    {
        NotificationCenter.Default.Register("EducationTabChangeNotification", DailyRewardTriggerKey, TabChangeEvent);
        NotificationCenter.Default.Register("GuideStepInMantoUnlockAniEndNotification", DailyRewardTriggerKey, TabChangeEvent);
        NotificationCenter.Default.Register("GuideUnlockSystemNotification", DailyRewardTriggerKey, TabChangeEvent);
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
        NotificationCenter.Default.RemoveRegister("EducationTabChangeNotification", DailyRewardTriggerKey, TabChangeEvent);
        NotificationCenter.Default.RemoveRegister("GuideStepInMantoUnlockAniEndNotification", DailyRewardTriggerKey, TabChangeEvent);
        NotificationCenter.Default.RemoveRegister("GuideUnlockSystemNotification", DailyRewardTriggerKey, TabChangeEvent);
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
        if (topWindow != null)
        {
            return;
        }

        // The page here is a fixed literal, not read from the trigger config, so TabName has no
        // effect on this trigger.
        if (EducationUI.EducationNode.educationNode.page.selectedPage != "manto")
        {
            return;
        }
        // The final result is whatever the unlock data reports for "dailyReward".
        this.Triggered = DataHandler<UnlockSystemDataHandler>.Instance.isSystemUnlocked("dailyReward", null);
    }
}
