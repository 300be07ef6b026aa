/*
 * On each tab change, starts its guide when three conditions hold: no popup is open, the
 * configured manto (if one is set) is unlocked, and the selected page matches the configured tab
 * or the tab is the "anything" wildcard.
 */
using GameLib.NotificationCenter;

/**
 *  转换标签条件触发器
 */
public class EducationTabChangeTrigger:GuideTrigger
{
    private const string EducationTabChangeTriggerKey = "EducationTabChangeTrigger";

    /// <summary>
    /// 构造函数.
    /// </summary>
    public EducationTabChangeTrigger()
    {
        NotificationCenter.Default.Register("EducationTabChangeNotification", EducationTabChangeTriggerKey, TabChangeEvent);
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
        NotificationCenter.Default.RemoveRegister("EducationTabChangeNotification", EducationTabChangeTriggerKey, TabChangeEvent);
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

        string tabName = this.GuideConfig.Trigger.TabName;
        int mantoID = this.GuideConfig.Trigger.MantoId;
        // A MantoId of 0 means there is no manto requirement, and the check goes straight to the
        // tab test. A nonzero id needs cached data whose Status is Unlocked.
        if (mantoID != 0)
        {
            MantoData mantoData = DataHandler<MantoDataHandler>.Instance.GetCacheData(mantoID);
            // Missing cache data counts as not met, so the trigger stays off.
            if (mantoData == null)
            {
                // 数据为空时不检测
                return;
            }

            if (mantoData.Status != MantoStatus.Unlocked)
            {
                return;
            }
        }

        // "anything" acts as a wildcard that passes on any selected page. Any other value must
        // equal the page name exactly.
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
