/*
 * Starts the cup-rank guide when three conditions hold: the education screen shows the tab named
 * in the trigger config, no popup is open, and "cupRank" is unlocked. Tab changes, tab unlock
 * animations, return-home checks and system unlocks all re-run the check. ClearNotification drops
 * the same four registrations with the same key.
 */
using GameLib.NotificationCenter;

/**
 *  检测是否解锁奖杯排名条件触发器
 */
public class CheckCupRankUnlockTrigger:GuideTrigger
{
    private const string CheckCupRankUnlockTriggerKey = "CheckCupRankUnlockTrigger";

    /// <summary>
    /// 构造函数.
    /// </summary>
    public CheckCupRankUnlockTrigger()
    {
        NotificationCenter.Default.Register("EducationTabChangeNotification", CheckCupRankUnlockTriggerKey, TabChangeEvent);
        NotificationCenter.Default.Register("EducationTabUnlcokAnimationEndNotification", CheckCupRankUnlockTriggerKey, TabChangeEvent);
        NotificationCenter.Default.Register("BackHomeGuideCheckNotification", CheckCupRankUnlockTriggerKey, TabChangeEvent);
        NotificationCenter.Default.Register("GuideUnlockSystemNotification", CheckCupRankUnlockTriggerKey, TabChangeEvent);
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
        NotificationCenter.Default.RemoveRegister("EducationTabChangeNotification", CheckCupRankUnlockTriggerKey, TabChangeEvent);
        NotificationCenter.Default.RemoveRegister("EducationTabUnlcokAnimationEndNotification", CheckCupRankUnlockTriggerKey, TabChangeEvent);
        NotificationCenter.Default.RemoveRegister("BackHomeGuideCheckNotification", CheckCupRankUnlockTriggerKey, TabChangeEvent);
        NotificationCenter.Default.RemoveRegister("GuideUnlockSystemNotification", CheckCupRankUnlockTriggerKey, TabChangeEvent);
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

        var topWindow = SingletonData<PopupManager>.Instance.GetTopWindow();
        // An open popup stops the check, so the guide waits until a registered event fires again
        // with the popup stack empty.
        if (topWindow != null)
        {
            return;
        }

        // The tab is compared with exact string equality against the selected page, so a mistyped
        // TabName never matches and the guide never starts.
        string tabName = this.GuideConfig.Trigger.TabName;
        if (EducationUI.EducationNode.educationNode.page.selectedPage != tabName)
        {
            return;
        }

        // The last gate is the unlock data for "cupRank"; whatever it returns becomes Triggered.
        this.Triggered = DataHandler<UnlockSystemDataHandler>.Instance.isSystemUnlocked("cupRank", null);
    }
}
