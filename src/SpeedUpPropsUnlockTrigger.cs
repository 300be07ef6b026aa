/*
 * Decides whether the speed-up props guide can start, rechecked on return-home checks, system
 * unlocks and tab changes, all routed to one handler that calls CheckCanOperation. CheckTrigger
 * resets Triggered. It then requires the education node, the trade page, no IPopupWindow on top,
 * and the speedUpProps system unlocked.
 */
using EducationAnimation;
using EducationUI;
using GameLib.NotificationCenter;

public class SpeedUpPropsUnlockTrigger : GuideTrigger
{
    private const string SpeedUpPropsUnlockTriggerKey = "SpeedUpPropsUnlockTrigger";

    public SpeedUpPropsUnlockTrigger()
    {
        NotificationCenter.Default.Register(EducationNotificationKey.BackHomeGuideCheckNotification, SpeedUpPropsUnlockTriggerKey,UnlockEvent);
        NotificationCenter.Default.Register(EducationNotificationKey.GuideUnlockSystemNotification, SpeedUpPropsUnlockTriggerKey,UnlockEvent);
        NotificationCenter.Default.Register(EducationNotificationKey.EducationTabChangeNotification, SpeedUpPropsUnlockTriggerKey,UnlockEvent);
    }

    private void UnlockEvent(NotificationMessage msg)
    {
        CheckCanOperation();
    }

    protected override void ClearNotification()
    {
        // Each removal pairs with one registration in the constructor, under the same key and
        // handler.
        NotificationCenter.Default.RemoveRegister(EducationNotificationKey.BackHomeGuideCheckNotification, SpeedUpPropsUnlockTriggerKey,UnlockEvent);
        NotificationCenter.Default.RemoveRegister(EducationNotificationKey.GuideUnlockSystemNotification, SpeedUpPropsUnlockTriggerKey,UnlockEvent);
        NotificationCenter.Default.RemoveRegister(EducationNotificationKey.EducationTabChangeNotification, SpeedUpPropsUnlockTriggerKey,UnlockEvent);
    }

    protected override void CheckTrigger()
    {
        Triggered = false;

        if (EducationNode.educationNode == null)
            return;

        if (EducationNode.educationNode.page.selectedPage != EducationNode.PAGE_TRADE)
            return;

        // The as-cast returns null for a top window that is not an IPopupWindow, so such windows
        // do not block.
        var topWindow = FairyGUI.GRoot.inst.GetTopWindow() as IPopupWindow;
        if (topWindow != null) //存在弹窗
            return;

        //检查天生可用系统
        if(!DataHandler<UnlockSystemDataHandler>.Instance.isSystemUnlocked("speedUpProps"))
            return;

        // Reached only when every gate above has passed.
        Triggered = true;
    }
}
