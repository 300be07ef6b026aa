/*
 * Decides whether the raid-entry guide can start, and rechecks on tab changes, system unlocks and
 * return-home checks, all through one handler that calls CheckCanOperation. CheckTrigger sets
 * Triggered to false before any test, so every early return leaves it false.
 */
using EducationUI;
using FairyGUI;
using GameLib.NotificationCenter;
using UnityEngine;

public class RaidUnlockTrigger : GuideTrigger
{
    private const string RaidUnlockTriggerKey = "RaidUnlockTrigger";

    public RaidUnlockTrigger()
    {
        NotificationCenter.Default.Register(EducationNotificationKey.EducationTabChangeNotification, RaidUnlockTriggerKey, TabChangeEvent);
        NotificationCenter.Default.Register(EducationNotificationKey.GuideUnlockSystemNotification, RaidUnlockTriggerKey, TabChangeEvent);
        NotificationCenter.Default.Register(EducationNotificationKey.BackHomeGuideCheckNotification, RaidUnlockTriggerKey, TabChangeEvent);
    }

    private void TabChangeEvent(NotificationMessage msg)
    {
        CheckCanOperation();
    }

    protected override void ClearNotification()
    {
        // Removes the same three registrations under the same key; any one left registered would
        // keep calling CheckCanOperation.
        NotificationCenter.Default.RemoveRegister(EducationNotificationKey.EducationTabChangeNotification, RaidUnlockTriggerKey, TabChangeEvent);
        NotificationCenter.Default.RemoveRegister(EducationNotificationKey.GuideUnlockSystemNotification, RaidUnlockTriggerKey, TabChangeEvent);
        NotificationCenter.Default.RemoveRegister(EducationNotificationKey.BackHomeGuideCheckNotification, RaidUnlockTriggerKey, TabChangeEvent);
    }

    protected override void CheckTrigger()
    {
        Triggered = false;

        if (EducationNode.educationNode == null)
            return;

        var topWindow = PopupManager.Instance.GetTopWindow();
        // Any window that PopupManager reports on top blocks the guide, whatever its type.
        if (topWindow != null) //存在弹窗
            return;

        // Past the gates, the result is exactly the unlock state of the raidEntry system.
        Triggered = DataHandler<UnlockSystemDataHandler>.Instance.isSystemUnlocked("raidEntry");
    }
}
