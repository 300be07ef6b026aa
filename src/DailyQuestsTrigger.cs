/*
 * Starts the daily-quests guide when the education UI exists, no popup is open and
 * "dailyQuestsEntry" is unlocked, on any tab. Tab changes, return-home checks, popup hides and
 * system unlocks re-run the check. Because popup hide is registered, a guide blocked by an open
 * popup can start as soon as that popup closes.
 */
using GameLib.NotificationCenter;

/**
 *  每日任务条件触发器
 */
public class DailyQuestsTrigger:GuideTrigger
{
    private const string DailyQuestsTriggerKey = "DailyQuestsTrigger";

    /// <summary>
    /// 构造函数.
    /// </summary>
    public DailyQuestsTrigger()
    {
        NotificationCenter.Default.Register("EducationTabChangeNotification", DailyQuestsTriggerKey, TabChangeEvent);
        NotificationCenter.Default.Register("BackHomeGuideCheckNotification", DailyQuestsTriggerKey, TabChangeEvent);
        NotificationCenter.Default.Register("PopupWindowOnHideNotification", DailyQuestsTriggerKey, TabChangeEvent);
        NotificationCenter.Default.Register("GuideUnlockSystemNotification", DailyQuestsTriggerKey, TabChangeEvent);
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
        NotificationCenter.Default.RemoveRegister("EducationTabChangeNotification", DailyQuestsTriggerKey, TabChangeEvent);
        NotificationCenter.Default.RemoveRegister("BackHomeGuideCheckNotification", DailyQuestsTriggerKey, TabChangeEvent);
        NotificationCenter.Default.RemoveRegister("PopupWindowOnHideNotification", DailyQuestsTriggerKey, TabChangeEvent);
        NotificationCenter.Default.RemoveRegister("GuideUnlockSystemNotification", DailyQuestsTriggerKey, TabChangeEvent);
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
        // No tab is checked, so the guide can start on whichever page is selected.
        this.Triggered = DataHandler<UnlockSystemDataHandler>.Instance.isSystemUnlocked("dailyQuestsEntry", null);

    }
}
