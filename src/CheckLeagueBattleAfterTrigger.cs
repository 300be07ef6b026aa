/*
 * Runs a follow-up guide after league play. When any popup shows or hides, it checks three things:
 * the configured window is on top, at least one league battle has been fought, and a prerequisite
 * guide is complete.
 */
using GameLib.NotificationCenter;

/**
 *  检测联赛战斗后条件触发器
 */
public class CheckLeagueBattleAfterTrigger:GuideTrigger
{
    private const string CheckLeagueBattleAfterTriggerKey = "CheckLeagueBattleAfterTrigger";

    /// <summary>
    /// 构造函数.
    /// </summary>
    public CheckLeagueBattleAfterTrigger()
    {
        NotificationCenter.Default.Register("PopupWindowOnShowNotification", CheckLeagueBattleAfterTriggerKey, OnShowEvent);
        // Hide is registered too, so when a popup above closes and the configured window beneath
        // becomes the top, the check can pass.
        NotificationCenter.Default.Register("PopupWindowOnHideNotification", CheckLeagueBattleAfterTriggerKey, OnShowEvent);
    }

    private void OnShowEvent(NotificationMessage msg)
    {
        CheckCanOperation();
    }


    /// <summary>
    /// 子类需要清理自己的消息.
    /// </summary>
    protected override void ClearNotification()
    {
        NotificationCenter.Default.RemoveRegister("PopupWindowOnShowNotification", CheckLeagueBattleAfterTriggerKey, OnShowEvent);
        NotificationCenter.Default.RemoveRegister("PopupWindowOnHideNotification", CheckLeagueBattleAfterTriggerKey, OnShowEvent);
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
        // Unlike most triggers here, this one needs a popup open, not none.
        if (topWindow == null)
        {
            return;
        }

        // 检测顶部窗口是否为指定窗口
        string resourceName = this.GuideConfig.Trigger.ResourceName;
        if (!SingletonData<PopupManager>.Instance.CheckTopWindow(resourceName))
        {
            return;
        }
        //检测是否已进行联赛战斗
        int battleCount = DataHandler<BattleDataHandler>.Instance.battleLeagueCount;
        // A league battle count of 0 keeps the guide off.
        if(battleCount == 0)
        {
            return;
        }
        //检测指定引导是否完成
        int guideId = this.GuideConfig.Trigger.GuideId;
        // Triggered ends equal to the completion state of Trigger.GuideId, so an unfinished
        // prerequisite guide keeps it off.
        this.Triggered = DataHandler<GuideDataHandler>.Instance.GetGuideComplete(guideId);
    }
}
