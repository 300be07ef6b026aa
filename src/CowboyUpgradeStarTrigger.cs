/*
 * Starts the cowboy upgrade-star guide when the top popup is the cowboy promote window, showing
 * its "promote" page for a foreman at max level. It rechecks on any popup show and on the
 * dedicated upgrade-star notification.
 */
using GameLib.NotificationCenter;

/**
 *  检测牛仔升星条件触发器
 */
public class CowboyUpgradeStarTrigger:GuideTrigger
{
    private const string CowboyUpgradeStarTriggerKey = "CowboyUpgradeStarTrigger";

    /// <summary>
    /// 构造函数.
    /// </summary>
    public CowboyUpgradeStarTrigger()
    {
        NotificationCenter.Default.Register("PopupWindowOnShowNotification", CowboyUpgradeStarTriggerKey, OnShowEvent);
        NotificationCenter.Default.Register("GuideCowboyUpgradeStarNotification", CowboyUpgradeStarTriggerKey, OnShowEvent);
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
        NotificationCenter.Default.RemoveRegister("PopupWindowOnShowNotification", CowboyUpgradeStarTriggerKey, OnShowEvent);
        NotificationCenter.Default.RemoveRegister("GuideCowboyUpgradeStarNotification", CowboyUpgradeStarTriggerKey, OnShowEvent);
    }

    /**
     *  检测
     */
    protected override void CheckTrigger()
    {
        this.Triggered = false;


        if (EducationUI.EducationNode.educationNode == null)
        {
            return;
        }
        // 检测顶部弹出窗口是否为牛仔晋升窗口
        CowboyPromoteWindow window = SingletonData<PopupManager>.Instance.GetTopWindow() as CowboyPromoteWindow;
        // The window comes from an as cast, so no popup or a different window type gives null
        // here.
        if(window == null)
        {
            return;
        }
        
        // Both parts must hold. When the status page is not "promote", IsMaxLevel is never read,
        // because && stops at the first false.
        this.Triggered = window.mainNode.status.selectedPage == "promote" && window.mainNode.foremanData.IsMaxLevel;
    }
}
