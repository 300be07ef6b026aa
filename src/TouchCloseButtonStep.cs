using FairyGUI;
using EducationUI;

public class TouchCloseButtonStep : NPCGuideStep {
    public override void StepProcess() {
        base.StepProcess();

        PVEAdventureWindow window = (GetTopWindow() as PVEAdventureWindow);
        // If the adventure window is already closed, the goal is met, so the step completes.
        if (window == null) {
            this.StepComplete();
            return;
        }
        GObject gObject = window.mainNode.closeButton;
        this.SetGestures(gObject, gObject);

        // Clears "isShowSlide" after pointing at the adventure window's close button.
        Common.SetBoolToUserDefaults(false, "isShowSlide");
    }
}
