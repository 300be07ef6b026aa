/*
 * A step that does nothing but complete as soon as it processes.
 */
using DG.Tweening;
using GameLib.NotificationCenter;
using FairyGUI;
using EducationUI;

public class CommonSkipStep : NPCGuideStep {
    public override void StepProcess() {
        base.StepProcess();
        this.StepComplete();
    }
}
