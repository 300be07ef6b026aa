/*
 * Starts its guide whenever the PVE map-entry notification arrives. The only requirement is that
 * the education UI node exists, and the message content is never read.
 */
using GameLib.NotificationCenter;

/**
 *  检测pve进入地图触发器
 */
public class CheckPveEnterMapTrigger:GuideTrigger
{
    private const string CheckPveEnterMapTriggerKey = "CheckPveEnterMapTrigger";

    /// <summary>
    /// 构造函数.
    /// </summary>
    public CheckPveEnterMapTrigger()
    {
        NotificationCenter.Default.Register("GuidePveEnterMapNotification", CheckPveEnterMapTriggerKey, PveEnterMapEvent);
    }

    private void PveEnterMapEvent(NotificationMessage msg)
    {
        CheckCanOperation();
    }


    /// <summary>
    /// 子类需要清理自己的消息.
    /// </summary>
    protected override void ClearNotification()
    {
        NotificationCenter.Default.RemoveRegister("GuidePveEnterMapNotification", CheckPveEnterMapTriggerKey, PveEnterMapEvent);
    }

    /**
     *  检测
     */
    protected override void CheckTrigger()
    {
        // Reset first so that a missing education node leaves the trigger off.
        this.Triggered = false;

        if (EducationUI.EducationNode.educationNode == null)
        {
            return;
        }

        // No other state is checked, so every map-entry notification that finds the node sets the
        // trigger.
        this.Triggered = true;
    }
}
