/*
 * Decides whether to prompt the player to touch the ore of a configured mine area, rechecked when
 * the RemindToSetForemanTriggerNotification string fires. CheckTrigger needs the education node,
 * no IPopupWindow on top, and the configured area activated with some product. It also needs the
 * SaveMantoId area still locked, a foreman on the configured area and the manto page selected.
 */
using EducationAnimation;
using EducationUI;
using FairyGUI;
using GameLib.NotificationCenter;

public class RemindToTouchMantoOreTrigger : GuideTrigger
{
    /// <summary>
    /// The key string equals the one used by RemindToSetForemanTrigger.
    /// </summary>
    private const string RemindToSetForemanTriggerKey = "RemindToSetForemanTrigger";

    public RemindToTouchMantoOreTrigger()
    {
        NotificationCenter.Default.Register("RemindToSetForemanTriggerNotification", RemindToSetForemanTriggerKey, RemindToSetEvent);
    }

    private void RemindToSetEvent(NotificationMessage msg)
    {
        CheckCanOperation();
    }

    protected override void ClearNotification()
    {
        NotificationCenter.Default.RemoveRegister("RemindToSetForemanTriggerNotification", RemindToSetForemanTriggerKey, RemindToSetEvent);
    }

    protected override void CheckTrigger()
    {
        Triggered = false;

        if (EducationNode.educationNode == null)
            return;

        var topWindow = GRoot.inst.GetTopWindow() as IPopupWindow;
        if (topWindow != null) //存在弹窗
            return;

        var mantoId = GuideConfig.Trigger.MantoId;
        var mantoData = DataHandler<MantoDataHandler>.Instance.GetCacheData(mantoId);
        if (mantoData.Status != MantoStatus.Activate)
            return;

        // When displayProductLineDatas is null the product test is skipped, so the trigger can
        // still fire.
        if (!mantoData.displayProductLineDatas.isNull())
        {
            long productCount = 0;
            foreach (var productLineData in mantoData.displayProductLineDatas)
            {
                productCount += productLineData.ProductCount;
                if (productCount > 0)
                    break;
            }

            if (productCount == 0)
                return;
        }

        var saveMantoData = DataHandler<MantoDataHandler>.Instance.GetCacheData(GuideConfig.Trigger.SaveMantoId);
        // Fires only while the SaveMantoId area is still Locked.
        if (saveMantoData.Status != MantoStatus.Locked)
            return;

        var foreman = DataHandler<ForemanDataHandler>.Instance.GetForemanByMantoId(mantoData.id);
        if (foreman == null)
            return;

        // The page test comes last, so all data conditions must already hold.
        Triggered = EducationNode.educationNode.page.selectedPage == EducationNode.PAGE_MANTO;
    }
}
