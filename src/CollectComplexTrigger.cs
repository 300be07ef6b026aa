/*
 * After the collect-complex button notification, starts its guide when the education screen is on
 * the configured tab. Before triggering, it scrolls that screen's current list back to the top.
 */
using GameLib.NotificationCenter;

/**
 *  检测是否点击复合材料合成后条件触发器
 */
public class CollectComplexTrigger:GuideTrigger
{
    private const string CollectComplexTriggerKey = "CollectComplexTrigger";

    /// <summary>
    /// 构造函数.
    /// </summary>
    public CollectComplexTrigger()
    {
        NotificationCenter.Default.Register("GuideStepInTouchCollectComplexButtonNotification", CollectComplexTriggerKey, TouchCollectComplexButtonEvent);
    }

    private void TouchCollectComplexButtonEvent(NotificationMessage msg)
    {
        CheckCanOperation();
    }


    /// <summary>
    /// 子类需要清理自己的消息.
    /// </summary>
    protected override void ClearNotification()
    {
        NotificationCenter.Default.RemoveRegister("GuideStepInTouchCollectComplexButtonNotification", CollectComplexTriggerKey, TouchCollectComplexButtonEvent);
    }

    /**
     *  检测
     */
    protected override void CheckTrigger()
    {
        // Reset first so that a failed tab check leaves the trigger off.
        this.Triggered = false;
        
        if (EducationUI.EducationNode.educationNode == null)
        {
            return;
        }
        
        string tabName = this.GuideConfig.Trigger.TabName;
        // TabName must equal the selected page exactly; there is no wildcard here.
        if (EducationUI.EducationNode.educationNode.page.selectedPage != tabName)
        {
            return;
        }
        // This side effect happens only when the check passes, and it happens again on every
        // passing notification, not only the first.
        EducationUI.EducationNode.educationNode.currentList.scrollPane.posY = 0;
        this.Triggered = true;
    }
}
