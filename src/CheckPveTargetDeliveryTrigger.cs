/*
 * On each PVE map notification, starts its guide only when the current PVE stage matches the
 * StageId configured for this trigger.
 */
using GameLib.NotificationCenter;

/**
 *  检测新手引导目的地引导触发器
 */
public class CheckPveTargetDeliveryTrigger:GuideTrigger
{
    private const string CheckPveTargetDeliveryTriggerKey = "CheckPveTargetDeliveryTrigger";

    /// <summary>
    /// 构造函数.
    /// </summary>
    public CheckPveTargetDeliveryTrigger()
    {
        NotificationCenter.Default.Register("GuidePveMapNotification", CheckPveTargetDeliveryTriggerKey, PveMapEvent);
    }

    private void PveMapEvent(NotificationMessage msg)
    {
        CheckCanOperation();
    }
    /// <summary>
    /// 子类需要清理自己的消息.
    /// </summary>
    protected override void ClearNotification()
    {
        NotificationCenter.Default.RemoveRegister("GuidePveMapNotification", CheckPveTargetDeliveryTriggerKey, PveMapEvent);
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
        // 检测当前关卡是否为指定关卡
        int stageId = this.GuideConfig.Trigger.StageId;
        // The current stage data is used without a null check, so it must exist whenever the map
        // notification fires. For example, with StageId 3 configured, being on stage 4 leaves the
        // trigger off.
        if(stageId != DataHandler<PveDataHandler>.Instance.getCurrentStageData().StageId)
        {
            return;
        }

        this.Triggered = true;
    }
}
