/*
 * Posts the notification to show the cowboy quick-upgrade button, then completes right away in the
 * prepare phase.
 */
using DG.Tweening;
using GameLib.NotificationCenter;
using EducationUI;

public class ForemanShowUpgradeButtonStep : NPCGuideStep {

    public override void StepPrepare() {
        base.StepPrepare();
        NotificationCenter.Default.Post("GuideCowboyShowQuickUpgradeNotification", null, null);
        StepComplete();
    }

    public override void StepComplete() {
        base.StepComplete();
    }
}
