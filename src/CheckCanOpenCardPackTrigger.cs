/*
 * Decides whether the card-pack opening guide step may start. It re-checks on tab changes, at the
 * end of the manto unlock animation and on returning home. All three notifications share one key
 * and handler, and ClearNotification must remove exactly those three triples. CheckTrigger clears
 * Triggered first, so every failed condition leaves the step off.
 */
using UnityEngine;
using GameLib.NotificationCenter;


public class CheckCanOpenCardPackTrigger : GuideTrigger
{
    private const string CheckCanOpenCardPackTriggerKey = "CheckCanOpenCardPackTrigger";

    public CheckCanOpenCardPackTrigger()
    {
        var center = NotificationCenter.Default;

        center.Register("EducationTabChangeNotification", CheckCanOpenCardPackTriggerKey, TabChangeEvent);
        center.Register("GuideStepInMantoUnlockAniEndNotification", CheckCanOpenCardPackTriggerKey, TabChangeEvent);
        center.Register("BackHomeGuideCheckNotification", CheckCanOpenCardPackTriggerKey, TabChangeEvent);
    }

    private void TabChangeEvent(NotificationMessage msg)
    {
        CheckCanOperation();
    }

    protected override void ClearNotification()
    {
        var center = NotificationCenter.Default;
        center.RemoveRegister("EducationTabChangeNotification", CheckCanOpenCardPackTriggerKey, TabChangeEvent);
        center.RemoveRegister("GuideStepInMantoUnlockAniEndNotification", CheckCanOpenCardPackTriggerKey, TabChangeEvent);
        center.RemoveRegister("BackHomeGuideCheckNotification", CheckCanOpenCardPackTriggerKey, TabChangeEvent);
    }

    protected override void CheckTrigger()
    {
        this.Triggered = false;
        if (EducationUI.EducationNode.educationNode == null)
            return;

        IPopupWindow topWindow = SingletonData<PopupManager>.Instance.GetTopWindow();
        if (null != topWindow)
            return;
        
        // The step needs the "cowboy" system unlocked, at least one pack of the configured id in
        // the cache, and guide 105 finished, checked in that order.
        bool canOpenCardPack = DataHandler<UnlockSystemDataHandler>.Instance.isSystemUnlocked("cowboy");
        if (!canOpenCardPack)
            return;

        int packageId = this.GuideConfig.Trigger.CowboyPackageId;
        CowboyPackageData packageData = DataHandler<CowboyPackageDataHandler>.Instance.GetCacheData(packageId);
        // A cached count of zero means there is nothing to open, so the step waits.
        if (packageData.Count == 0)
            return;

        bool isComplete = DataHandler<GuideDataHandler>.Instance.GetGuideComplete(GuideId.NewbieGuide5);
        if (!isComplete)
            return;

        // Reached only when every gate above has passed; unlike several sibling triggers, no
        // particular tab is required.
        this.Triggered = true;
        return;
    }
}
