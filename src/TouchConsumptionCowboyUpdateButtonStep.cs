/*
 * Shows the gesture on the promote window's guide touch node with the promote button as second
 * target, ending without that window.
 */
using GameLib.NotificationCenter;
using FairyGUI;
using EducationUI;

public class TouchConsumptionCowboyUpdateButtonStep : NPCGuideStep {
    public override void StepProcess() {
        base.StepProcess();

        CowboyPromoteWindow topWindow = (GetTopWindow() as CowboyPromoteWindow);
        if (topWindow == null) {
            this.StepEnd();
            return;
        }
        GObject gObject = topWindow.mainNode.guideTouchNode;
        this.SetGestures(gObject, topWindow.mainNode.promoteBtn);
    }
}
