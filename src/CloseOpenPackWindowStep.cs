/*
 * Points the gesture at the top open-package window's close button, or completes at once when that
 * window isn't on top.
 */
using FairyGUI;
using EducationUI;

public class CloseOpenPackWindowStep : NPCGuideStep {
    public override void StepProcess() {
        base.StepProcess();

        OpenPackageWindow window = GetTopWindow() as OpenPackageWindow;
        if (window == null) {
            this.StepComplete();
            return;
        }

        GObject gObject = window.mainNode.closeButton;
        this.SetGestures(gObject, gObject);
    }
}
