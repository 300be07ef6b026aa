/*
 * Points the gesture at the cowboy window's piece node for the pieceId in the guide config's extra
 * data.
 */
using FairyGUI;
using EducationUI;

public class TouchCowboyPieceButtonStep : NPCGuideStep {

    public override void StepProcess() {
        base.StepProcess();

        int pieceId = DictionaryConvert.intValue(this.GuideConfig.ExtraData, "pieceId", 0);
        // A missing pieceId defaults to 0, and both that and an absent node end the step.
        if (pieceId == 0) {
            this.StepEnd();
            return;
        }
        CowboyWindow window = GetTopWindow() as CowboyWindow;
        GObject gObject = window.mainNode.getCowboyPieceNode(pieceId);
        if (gObject == null) {
            this.StepEnd();
            return;
        }
        this.SetGestures(gObject, gObject);
    }
}
