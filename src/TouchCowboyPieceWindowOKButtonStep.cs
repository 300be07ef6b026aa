/*
 * Points the gesture at the hire button inside the cowboy piece window on top.
 */
using FairyGUI;
using EducationUI;

public class TouchCowboyPieceWindowOKButtonStep : NPCGuideStep {
    public override void StepProcess() {
        base.StepProcess();

        CowboyPieceWindow window = GetTopWindow() as CowboyPieceWindow;
        GObject gObject = window.mainNode.mainNode.hireBtn;
        this.SetGestures(gObject, gObject);
    }
}
