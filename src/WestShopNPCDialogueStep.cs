/*
 * If the weapon page is showing, fires the shop selected event and completes; otherwise the
 * dialogue continues.
 */
using EducationUI;

public class WestShopNPCDialogueStep : NPCDialogueStep {
    public override void StepProcess() {
        base.StepProcess();

        if (EducationNode.educationNode.page.selectedPage == "weapon") {
            EducationNode.educationNode.WestShopSelectedEvent();
            this.StepComplete();
            return;
        }
    }
}
