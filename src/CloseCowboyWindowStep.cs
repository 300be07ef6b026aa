/*
 * Points the gesture at the cowboy window's close button, or completes at once if the top window
 * isn't a cowboy window.
 */
using FairyGUI;
using EducationUI;

public class CloseCowboyWindowStep : NPCGuideStep {
    public override void StepProcess() {
        base.StepProcess();

        CowboyWindow window = GetTopWindow() as CowboyWindow;
        if (window == null) {
            this.StepComplete();
            return;
        }
        
        GObject gObject = window.mainNode.closeButton;
        this.SetGestures(gObject, gObject);
    }
}
