/*
 * Prepares the step exactly as the base guide step does.
 */
using DG.Tweening;
using GameLib.NotificationCenter;
using FairyGUI;
using EducationUI;

public class UnlockSystemEndStep : NPCGuideStep {
    public override void StepPrepare() {
        base.StepPrepare();
    }
}
