/*
 * Starts a daily-bonus guide when its own exception notification arrives, guide 28 is complete and
 * "dailyReward" is unlocked. Open popups and the selected page are not checked.
 */
using GameLib.NotificationCenter;

/**
 *  每日奖励异常条件触发器
 */
public class DailyBonusExceptionTrigger:GuideTrigger
{
    private const string DailyBonusExceptionTriggerKey = "DailyBonusExceptionTrigger";

    /// <summary>
    /// 构造函数.
    /// </summary>
    public DailyBonusExceptionTrigger()
    {
        NotificationCenter.Default.Register("GuideDailyBonusExceptionNotification", DailyBonusExceptionTriggerKey, DailyBonusExceptionEvent);
    }

    private void DailyBonusExceptionEvent(NotificationMessage msg)
    {
        CheckCanOperation();
    }


    /// <summary>
    /// 子类需要清理自己的消息.
    /// </summary>
    protected override void ClearNotification()
    {
        NotificationCenter.Default.RemoveRegister("GuideDailyBonusExceptionNotification", DailyBonusExceptionTriggerKey, DailyBonusExceptionEvent);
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
        // The prerequisite guide id is fixed in code rather than read from Trigger.GuideId.
        if(!DataHandler<GuideDataHandler>.Instance.GetGuideComplete(GuideId.DailyRewardsUnlock))
        {
            return;
        }

        // Shares the "dailyReward" unlock check with DailyRewardTrigger.
        this.Triggered = DataHandler<UnlockSystemDataHandler>.Instance.isSystemUnlocked("dailyReward", null);
    }
}
