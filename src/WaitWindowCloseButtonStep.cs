/*
 * Points the gesture at the child named "closeButton" in whatever popup window is on top.
 */
using DG.Tweening;
using GameLib.NotificationCenter;
using FairyGUI;
using EducationUI;

public class WaitWindowCloseButtonStep : NPCGuideStep {
    public override void StepProcess() {
        base.StepProcess();

        IPopupWindow topWindow = GetTopWindow();
        GObject gObject = topWindow.MainNode.GetChild("closeButton");
        this.SetGestures(gObject, gObject);
    }
}
