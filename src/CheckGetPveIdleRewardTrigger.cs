/*
 * Decides whether the PVE idle-reward guide step may start, checking each time a popup window is
 * shown. Unlike most triggers, it requires a popup: the top window must be a PVEAdventureWindow.
 * CheckTrigger resets Triggered and returns early on any failed gate.
 */
using UnityEngine;
using GameLib.NotificationCenter;


public class CheckGetPveIdleRewardTrigger : GuideTrigger
{
    private const string CheckGetPveIdleRewardTriggerKey = "CheckGetPveIdleRewardTrigger";

    public CheckGetPveIdleRewardTrigger()
    {
        var center = NotificationCenter.Default;

        center.Register("PopupWindowOnShowNotification", CheckGetPveIdleRewardTriggerKey, OnShowEvent);
    }

    private void OnShowEvent(NotificationMessage msg)
    {
        CheckCanOperation();
    }

    protected override void ClearNotification()
    {
        var center = NotificationCenter.Default;
        center.RemoveRegister("PopupWindowOnShowNotification", CheckGetPveIdleRewardTriggerKey, OnShowEvent);
    }

    protected override void CheckTrigger()
    {
        this.Triggered = false;

        if (EducationUI.EducationNode.educationNode == null)
            return;

        var topWindow = SingletonData<PopupManager>.Instance.GetTopWindow() as PVEAdventureWindow;
        if (ObjectConvert.isNull(topWindow))
            return;

        int chapterId = this.GuideConfig.Trigger.ChapterId;
        int stageId = this.GuideConfig.Trigger.StageId;

        // Both the player's current chapter and stage must equal the configured ones. With a
        // configured chapter 2 and stage 5, a player on chapter 2, stage 6 does not trigger the
        // step.
        PveData pveData = DataHandler<PveDataHandler>.Instance.PveUserData;
        if (pveData.ChapterId != chapterId)
            return;
        if (pveData.StageId != stageId)
            return;

        this.Triggered = true;
        return;
    }
}
