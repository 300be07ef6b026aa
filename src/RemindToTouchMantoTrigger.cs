/*
 * Decides, on each education tab change, whether to prompt the player to unlock the next locked
 * mine area. It fires only when no activated area has an id at or above the configured MantoId. It
 * also needs a locked area the user level allows with an affordable first cost, the unlock-manto
 * guide completed, and the manto page selected.
 */
using EducationUI;
using GameLib.NotificationCenter;
using UnityEngine;

public class RemindToTouchMantoTrigger : GuideTrigger
{
    private const string RemindToTouchMantoTriggerKey = "RemindToTouchMantoTrigger";

    public RemindToTouchMantoTrigger()
    {
        NotificationCenter.Default.Register(EducationNotificationKey.EducationTabChangeNotification, RemindToTouchMantoTriggerKey, TabChangeEvent);
    }

    private void TabChangeEvent(NotificationMessage msg)
    {
        CheckCanOperation();
    }

    protected override void ClearNotification()
    {
        NotificationCenter.Default.RemoveRegister(EducationNotificationKey.EducationTabChangeNotification, RemindToTouchMantoTriggerKey, TabChangeEvent);
    }

    protected override void CheckTrigger()
    {
        Triggered = false;

        //是否存在后续火种矿区
        var hasNextActiveManto = DataHandler<MantoDataHandler>.Instance.ActivatedMantoDatas.Find(x=>x.id>=GuideConfig.Trigger.MantoId);
        // With MantoId 3 and areas 1 and 4 active, area 4 matches and the check returns here.
        if(hasNextActiveManto!=null)
            return;

        //火种矿区是否存在
        var lockMantoData = DataHandler<MantoDataHandler>.Instance.GetLockedMantoData();
        if(lockMantoData==null)
            return;

        if(!lockMantoData.canUnlockByUserLevel)
            return;

        var costId = lockMantoData.unlockCostId;
        // Only the first cost entry is checked; any code other than ServerErrorCode.Ok stops.
        var objectKeyCount = ConfigHandler<CostDataHandler>.Instance.GetFirstCost(costId);
        var code=ConfigHandler<ObjectDataHandler>.Instance.CheckEnough(objectKeyCount);
        if(code!=ServerErrorCode.Ok)
            return;

        var guideComplete = DataHandler<GuideDataHandler>.Instance.GetGuideComplete((int) GuideType.GuideUnlockManto);
        if(guideComplete==false)
            return;

        // The page test runs last, after every data condition has passed.
        Triggered = EducationNode.educationNode.page.selectedPage == EducationNode.PAGE_MANTO;

    }
}
