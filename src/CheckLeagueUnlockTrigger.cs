/*
 * Starts the league guide once four conditions hold: the education UI exists, no popup is open,
 * the player has reached the configured level and experience, and the league system is unlocked.
 * It rechecks on tab changes, the end of a tab unlock animation, system unlocks and return-home
 * checks. ClearNotification removes the same four registrations.
 */
using GameLib.NotificationCenter;

/**
 *  检测是否解锁联赛条件触发器
 */
public class CheckLeagueUnlockTrigger:GuideTrigger
{
    private const string CheckLeagueUnlockTriggerKey = "CheckLeagueUnlockTrigger";

    /// <summary>
    /// 构造函数.
    /// </summary>
    public CheckLeagueUnlockTrigger()
    {
        NotificationCenter.Default.Register("EducationTabChangeNotification", CheckLeagueUnlockTriggerKey, TabChangeEvent);
        NotificationCenter.Default.Register("EducationTabUnlcokAnimationEndNotification", CheckLeagueUnlockTriggerKey, TabChangeEvent);
        NotificationCenter.Default.Register("GuideUnlockSystemNotification", CheckLeagueUnlockTriggerKey, TabChangeEvent);
        NotificationCenter.Default.Register("BackHomeGuideCheckNotification", CheckLeagueUnlockTriggerKey, TabChangeEvent);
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
        NotificationCenter.Default.RemoveRegister("EducationTabChangeNotification", CheckLeagueUnlockTriggerKey, TabChangeEvent);
        NotificationCenter.Default.RemoveRegister("EducationTabUnlcokAnimationEndNotification", CheckLeagueUnlockTriggerKey, TabChangeEvent);
        NotificationCenter.Default.RemoveRegister("GuideUnlockSystemNotification", CheckLeagueUnlockTriggerKey, TabChangeEvent);
        NotificationCenter.Default.RemoveRegister("BackHomeGuideCheckNotification", CheckLeagueUnlockTriggerKey, TabChangeEvent);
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
        // Any open popup blocks the guide. Popup hide is not among the registered events, so the
        // guide waits for one of the four notifications above.
        if (topWindow != null)
        {
            return;
        }
        // 检测等级是否达到开启等级
        int level = DataHandler<UserDataHandler>.Instance.GameUserData.userLevel;
        // The level and experience thresholds come from this guide's trigger config, not from the
        // unlock data.
        int openLevel = this.GuideConfig.Trigger.Level;
        if(level < openLevel)
        {
            return;
        }
        // 检测经验是否达到开启经验
        if(level == openLevel)
        {
            // The experience threshold belongs to the opening level. Above it, the level alone is
            // enough.
            long exp = DataHandler<ResourceDataHandler>.Instance.GetCacheData(ResourceType.EXP).ShowCount;
            long openExp = this.GuideConfig.Trigger.Exp;
            if(exp < openExp)
            {
                return;
            }
        }

        // With both thresholds met, the result is whatever the unlock data reports for "league".
        this.Triggered = DataHandler<UnlockSystemDataHandler>.Instance.isSystemUnlocked("league", null);
    }
}
