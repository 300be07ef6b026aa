/*
 * Points the gesture at the education screen's manto tab button as the step prepares.
 */
using DG.Tweening;
using GameLib.NotificationCenter;
using FairyGUI;
using EducationUI;

public class TouchMantoTabStep : NPCGuideStep {
    public override void StepPrepare() {
        base.StepPrepare();

        EduTabButton eduTabButton = EducationNode.educationNode.mantoTabBtn;
        this.SetGestures(eduTabButton, eduTabButton);
    }
}
