/*
 * Starts the battle tab unlock on the education screen when the step prepares, then points the
 * guide gesture at that unlocking tab.
 */
using DG.Tweening;
using GameLib.NotificationCenter;
using FairyGUI;
using EducationUI;

public class BattleUnlockSystemStep : NPCGuideStep {
    public override void StepPrepare() {
        base.StepPrepare();
        EducationNode educationNode = EducationNode.educationNode;
        educationNode.unlockTabType = "battleTab";
        educationNode.startUnlockTab();

        GObject eduTabButton = educationNode.getUnlockTab();
        this.SetGestures(eduTabButton, eduTabButton);
    }
}
