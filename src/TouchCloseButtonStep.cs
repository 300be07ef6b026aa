using FairyGUI;
using EducationUI;

public class TouchCloseButtonStep : NPCGuideStep {
    public override void StepProcess() {
        base.StepProcess();

        PVEAdventureWindow window = (GetTopWindow() as PVEAdventureWindow);
        GObject gObject = window.mainNode.closeButton;
        this.SetGestures(gObject, gObject);

        // Clears "isShowSlide" after pointing at the adventure window's close button.
        Common.SetBoolToUserDefaults(false, "isShowSlide");
    }
}
