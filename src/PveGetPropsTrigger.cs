/*
 * Decides whether to guide the player to collect speed-up props on the battle page, rechecked on
 * return-home checks, tab changes and popup hides. CheckTrigger requires the education node, no
 * IPopupWindow on top and a non-null props list. It also needs PVE progress at or past the
 * configured StageId and the battle page selected.
 */
using EducationAnimation;
using EducationUI;
using FairyGUI;
using GameLib.NotificationCenter;

public class PveGetPropsTrigger : GuideTrigger
{
    private const string PveGetPropsTriggerKey = "PveGetPropsTrigger";

    public PveGetPropsTrigger()
    {
        NotificationCenter.Default.Register(EducationNotificationKey.BackHomeGuideCheckNotification, PveGetPropsTriggerKey,UnlockEvent);
        NotificationCenter.Default.Register(EducationNotificationKey.EducationTabChangeNotification,  PveGetPropsTriggerKey,UnlockEvent);
        // Listening for popup hides lets the guide start as soon as a blocking popup closes.
        NotificationCenter.Default.Register("PopupWindowOnHideNotification",PveGetPropsTriggerKey,UnlockEvent);
    }

    private void UnlockEvent(NotificationMessage msg)
    {
        CheckCanOperation();
    }

    protected override void ClearNotification()
    {
        NotificationCenter.Default.RemoveRegister(EducationNotificationKey.BackHomeGuideCheckNotification, PveGetPropsTriggerKey,UnlockEvent);
        NotificationCenter.Default.RemoveRegister(EducationNotificationKey.EducationTabChangeNotification,  PveGetPropsTriggerKey,UnlockEvent);
        NotificationCenter.Default.RemoveRegister("PopupWindowOnHideNotification",  PveGetPropsTriggerKey,UnlockEvent);
    }

    protected override void CheckTrigger()
    {
        Triggered = false;

        if (EducationNode.educationNode == null)
            return;

        var topWindow = GRoot.inst.GetTopWindow() as IPopupWindow;
        if (topWindow != null) //存在弹窗
            return;

        var props = DataHandler<SpeedUpPropsDataHandler>.Instance.GetRecoverDataListWithCount();
        // Only null stops here; an empty list passes this check.
        if (props == null)
            return;

        var stageId = GuideConfig.Trigger.StageId;
        var pveStageId = DataHandler<PveDataHandler>.Instance.PveUserData.StageId;

        // With a configured StageId of 10, a player at stage 9 returns here, while one at stage 10
        // or later goes on.
        if (pveStageId < stageId)
            return;

        // The page is matched by the literal name battle, not by an EducationNode constant.
        if (EducationNode.educationNode.page.selectedPage != "battle")
            return;

        Triggered = true;
    }
}
