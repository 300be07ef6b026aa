/*
 * Dialogue step that runs the base text preparation with nothing added.
 */
using EducationUI;

public class UpgradeNPCDialogue8Step : NPCDialogueStep {
    public override void ShowTextPrepareEvent() {
        base.ShowTextPrepareEvent();
    }
}
