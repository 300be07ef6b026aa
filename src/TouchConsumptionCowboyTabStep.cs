/*
 * Points the gesture at the cowboy tab in the promote window's title bar.
 */
using FairyGUI;
using EducationUI;

public class TouchConsumptionCowboyTabStep : NPCGuideStep {
    public override void StepProcess() {
        base.StepProcess();

        CowboyPromoteWindow topWindow = (GetTopWindow() as CowboyPromoteWindow);
        GObject gObject = topWindow.mainNode.titleNode.cowboyTab;
        this.SetGestures(gObject, gObject);
    }
}
