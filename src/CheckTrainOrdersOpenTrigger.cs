/*
 * Starts its guide when the train-orders-opened notification arrives and the top popup is a
 * TrainOrdersWindow. Unlike its neighbours, it never looks at the education UI node.
 */
using GameLib.NotificationCenter;

/**
 *  检测火车订单窗口打开条件触发器
 */
public class CheckTrainOrdersOpenTrigger:GuideTrigger
{
    private const string CheckTrainOrdersOpenTriggerKey = "CheckTrainOrdersOpenTrigger";

    /// <summary>
    /// 构造函数.
    /// </summary>
    public CheckTrainOrdersOpenTrigger()
    {
        NotificationCenter.Default.Register("GuideStepInTrainOrderOpenedNotification", CheckTrainOrdersOpenTriggerKey, TrainOrderOpenedEvent);
    }

    private void TrainOrderOpenedEvent(NotificationMessage msg)
    {
        CheckCanOperation();
    }


    /// <summary>
    /// 子类需要清理自己的消息.
    /// </summary>
    protected override void ClearNotification()
    {
        NotificationCenter.Default.RemoveRegister("GuideStepInTrainOrderOpenedNotification", CheckTrainOrdersOpenTriggerKey, TrainOrderOpenedEvent);
    }

    /**
     *  检测
     */
    protected override void CheckTrigger()
    {
        // Reset first so that a missing or different top window leaves the trigger off.
        this.Triggered = false;

        // This is an as cast, so no open popup, or a window of another type, leaves trainOrdersWindow
        // null and the check ends.
        TrainOrdersWindow trainOrdersWindow = SingletonData<PopupManager>.Instance.GetTopWindow() as TrainOrdersWindow;
        if (ObjectConvert.isNull(trainOrdersWindow))
        {
            return;
        }

        this.Triggered = true;
    }
}
