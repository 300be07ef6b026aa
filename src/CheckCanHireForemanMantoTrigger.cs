/*
 * Decides whether the foreman hiring guide step may start, and on success records which manto the
 * step should use. It re-checks on tab changes and on returning home. CheckTrigger first requires
 * every prerequisite guide in the config to be complete. It then needs an education node, no
 * popup, a free foreman, a free manto, and guide 13 not yet finished.
 */
using System.Collections.Generic;
using UnityEngine;
using GameLib.NotificationCenter;


public class CheckCanHireForemanMantoTrigger : GuideTrigger
{
    private const string CheckCanHireForemanMantoTriggerKey = "CheckCanHireForemanMantoTrigger";

    public CheckCanHireForemanMantoTrigger()
    {
        var center = NotificationCenter.Default;

        center.Register("EducationTabChangeNotification", CheckCanHireForemanMantoTriggerKey, TabChangeEvent);
        center.Register("BackHomeGuideCheckNotification", CheckCanHireForemanMantoTriggerKey, TabChangeEvent);
    }

    private void TabChangeEvent(NotificationMessage msg)
    {
        CheckCanOperation();
    }

    protected override void ClearNotification()
    {
        var center = NotificationCenter.Default;
        center.RemoveRegister("EducationTabChangeNotification", CheckCanHireForemanMantoTriggerKey, TabChangeEvent);
        center.RemoveRegister("BackHomeGuideCheckNotification", CheckCanHireForemanMantoTriggerKey, TabChangeEvent);
    }

    protected override void CheckTrigger()
    {
        this.Triggered = false;
        Google.Protobuf.Collections.RepeatedField<int> checkIds = this.GuideConfig.Trigger.GuideIds;
        // Unlike the related-id checks in sibling triggers, a missing or empty prerequisite list
        // blocks the step rather than letting it through.
        if (checkIds == null || checkIds.Count == 0)
            return;

        foreach (int id in checkIds)
        {
            bool complete = DataHandler<GuideDataHandler>.Instance.GetGuideComplete(id);
            if (!complete)
                return;
        }

        if (EducationUI.EducationNode.educationNode == null)
            return;

        IPopupWindow topWindow = SingletonData<PopupManager>.Instance.GetTopWindow();
        if (null != topWindow)
            return;

        List<ForemanData> freeForemans = DataHandler<ForemanDataHandler>.Instance.GetFreeForemans();
        if (freeForemans.Count == 0)
            return;

        MantoData mantoData = DataHandler<MantoDataHandler>.Instance.getFreeManto();
        if (mantoData == null)
            return;

        bool isComplete = DataHandler<GuideDataHandler>.Instance.GetGuideComplete(GuideId.ChangeCowboy);
        if (isComplete)
            return;

        // Old extra data is cleared before the add, so "mantoId" holds only the manto found by
        // this check. This happens only on the success path, just before Triggered is set.
        this.GuideConfig.ClearExtraData();
        this.GuideConfig.ExtraData.Add("mantoId", mantoData.id);
        this.Triggered = true;
        return;
    }
}
