/*
 * When a tab unlock animation ends, starts its guide if no popup is open and the selected page
 * matches the configured tab. This is the same tab test as EducationTabChangeTrigger, without the
 * manto requirement.
 */
using GameLib.NotificationCenter;

/**
 *  转换标签动画播放结束条件触发器
 */
public class EducationTabUnlcokAnimationEndTrigger:GuideTrigger
{
    private const string EducationTabUnlcokAnimationEndTriggerKey = "EducationTabUnlcokAnimationEndTrigger";

    /// <summary>
    /// 构造函数.
    /// </summary>
    public EducationTabUnlcokAnimationEndTrigger()
    {
        NotificationCenter.Default.Register("EducationTabUnlcokAnimationEndNotification", EducationTabUnlcokAnimationEndTriggerKey, TabUnlcokAniEndEvent);
    }

    private void TabUnlcokAniEndEvent(NotificationMessage msg)
    {
        CheckCanOperation();
    }


    /// <summary>
    /// 子类需要清理自己的消息.
    /// </summary>
    protected override void ClearNotification()
    {
        NotificationCenter.Default.RemoveRegister("EducationTabUnlcokAnimationEndNotification", EducationTabUnlcokAnimationEndTriggerKey, TabUnlcokAniEndEvent);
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
        // Only the animation-end notification is registered, so a check blocked by a popup is not
        // retried when that popup closes.
        if (topWindow != null)
        {
            return;
        }

        string tabName = this.GuideConfig.Trigger.TabName;
        // "anything" is a wildcard that passes on any page. For example, a TabName of "trade"
        // passes only while the trade page is selected.
        if (tabName == "anything")
        {
            this.Triggered = true;
        }
        else
        {
            this.Triggered = EducationUI.EducationNode.educationNode.page.selectedPage == tabName;
        }

    }
}
