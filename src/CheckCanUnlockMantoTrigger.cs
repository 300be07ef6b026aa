/*
 * Decides whether the manto unlock guide step may start for the manto named in the guide config.
 * Besides tab changes and returning home, it listens to user and resource data reloads, so gaining
 * the unlock cost re-runs the check without a tab switch. CheckTrigger resets Triggered and then
 * walks its gates in order: education node, no popup, a configured and cached manto, an affordable
 * cost, initial status, and guide 13 not done.
 */
using UnityEngine;
using GameLib.NotificationCenter;


public class CheckCanUnlockMantoTrigger : GuideTrigger
{
    private const string CheckCanUnlockMantoTriggerKey = "CheckCanUnlockMantoTrigger";

    public CheckCanUnlockMantoTrigger()
    {
        var center = NotificationCenter.Default;

        center.Register("EducationTabChangeNotification", CheckCanUnlockMantoTriggerKey, TabChangeEvent);
        center.Register("UserDataReload", CheckCanUnlockMantoTriggerKey, TabChangeEvent);
        center.Register("ResourceDataReload", CheckCanUnlockMantoTriggerKey, TabChangeEvent);
        center.Register("BackHomeGuideCheckNotification", CheckCanUnlockMantoTriggerKey, TabChangeEvent);
    }

    private void TabChangeEvent(NotificationMessage msg)
    {
        CheckCanOperation();
    }

    protected override void ClearNotification()
    {
        var center = NotificationCenter.Default;
        center.RemoveRegister("EducationTabChangeNotification", CheckCanUnlockMantoTriggerKey, TabChangeEvent);
        center.RemoveRegister("UserDataReload", CheckCanUnlockMantoTriggerKey, TabChangeEvent);
        center.RemoveRegister("ResourceDataReload", CheckCanUnlockMantoTriggerKey, TabChangeEvent);
        center.RemoveRegister("BackHomeGuideCheckNotification", CheckCanUnlockMantoTriggerKey, TabChangeEvent);
    }

    protected override void CheckTrigger()
    {
        this.Triggered = false;

        if (EducationUI.EducationNode.educationNode == null)
            return;

        IPopupWindow topWindow = SingletonData<PopupManager>.Instance.GetTopWindow();
        if (null != topWindow)
            return;

        int mantoId = this.GuideConfig.Trigger.MantoId;
        // A manto id of 0 means the config names no manto, so the step never fires.
        if (mantoId == 0)
            return;

        MantoData data = DataHandler<MantoDataHandler>.Instance.GetCacheData(mantoId);
        if (data == null)
            return;

        int costId = data.unlockCostId;
        ObjectKeyCount cost = ConfigHandler<CostDataHandler>.Instance.GetFirstCost(costId);
        // Only the first cost entry for the manto's cost id is checked, and any result other than
        // Success blocks the step.
        ServerErrorCode enough = ConfigHandler<ObjectDataHandler>.Instance.CheckEnough(cost);
        if (enough != ServerErrorCode.Success)
            return;

        if (data.Status != Manto.Status.Init)
            return;

        bool isComplete = DataHandler<GuideDataHandler>.Instance.GetGuideComplete(GuideId.ChangeCowboy);
        if (isComplete)
            return;

        // Once all other gates have passed, the manto's own user-level unlock flag gives the final
        // answer.
        this.Triggered = data.canUnlockByUserLevel;
        return;
    }
}
