/*
 * Decides whether the battle-tab unlock guide can start, rechecked whenever the unlock-system
 * guide notification fires. CheckTrigger resets Triggered and returns early without an education
 * node or with any PopupManager popup. Otherwise it copies the battleTab unlock state.
 */
using EducationUI;
using GameLib.NotificationCenter;

public class UnlockBattleSystemTrigger : GuideTrigger
{
    private const string UnlockBattleSystemTriggerKey = "UnlockBattleSystemTrigger";

    public UnlockBattleSystemTrigger()
    {
        NotificationCenter.Default.Register(EducationNotificationKey.GuideUnlockSystemNotification, UnlockBattleSystemTriggerKey, UnlockSystemDataReloadEvent);
    }

    private void UnlockSystemDataReloadEvent(NotificationMessage msg)
    {
        CheckCanOperation();
    }

    protected override void ClearNotification()
    {
        NotificationCenter.Default.RemoveRegister(EducationNotificationKey.GuideUnlockSystemNotification, UnlockBattleSystemTriggerKey, UnlockSystemDataReloadEvent);
    }

    protected override void CheckTrigger()
    {
        Triggered = false;

        if (EducationNode.educationNode == null)
            return;

        var topWindow = PopupManager.Instance.GetTopWindow();
        if (topWindow != null) //存在弹窗
            return;

        //检查天生可用系统
        Triggered = DataHandler<UnlockSystemDataHandler>.Instance.isSystemUnlocked("battleTab");
    }
}
