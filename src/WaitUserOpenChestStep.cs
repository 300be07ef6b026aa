/*
 * Points the gesture at the open-package window's open button, completing at once when that window
 * isn't on top.
 */
using FairyGUI;
using EducationUI;

public class WaitUserOpenChestStep : NPCGuideStep {

    public override void StepProcess() {
        base.StepProcess();

        OpenPackageWindow window = GetTopWindow() as OpenPackageWindow;
        if (window == null) {
            this.StepComplete();
            return;
        }

        GObject gObject = window.mainNode.openPackageBtn;
        this.SetGestures(gObject, gObject);
    }
}
