/*
 * Points the gesture at the first hired-list node in the promote window's upgrade-level view that
 * holds foreman data.
 */
using FairyGUI;
using EducationUI;

public class TouchConsumptionCowboyButtonStep : NPCGuideStep {
    public override void StepProcess() {
        base.StepProcess();

        CowboyPromoteWindow topWindow = (GetTopWindow() as CowboyPromoteWindow);
        GObject gObject = null;
        // Stops at the first match; with no match, gObject stays null.
        foreach (CowboyPackUI.HiredNode node in topWindow.mainNode.upgradeLevelNode.hiredList.GetChildren()) {
            if (node.ForemanData != null) {
                gObject = node;
                break;
            }
        }
        this.SetGestures(gObject, gObject);
    }
}
