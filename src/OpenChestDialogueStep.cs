using FairyGUI;
using EducationUI;

public class OpenChestDialogueStep : NPCDialogueStep {
    public override void StepPrepare() {
        base.StepPrepare();

        OpenPackageWindow window = GetTopWindow() as OpenPackageWindow;
        // The dialogue is skipped when the open-package window is not on top.
        if (window == null) {
            this.StepComplete();
            return;
        }
    }
}
