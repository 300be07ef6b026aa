/*
 * Points the gesture at the foreman window's close button, completing at once when that window
 * isn't on top.
 */
using FairyGUI;
using EducationUI;

public class TouchForemanCloseButtonStep : NPCGuideStep {
    public override void StepProcess() {
        base.StepProcess();

        ForemanWindow window = GetTopWindow() as ForemanWindow;
        if (window == null) {
            this.StepComplete();
            return;
        }
        GObject gObject = window.mainNode.closeButton;
        this.SetGestures(gObject, gObject);
    }
}
