/*
 * Marks the first hired cowboy cell as checked, then points the gesture at that cell's promote
 * button.
 */
using FairyGUI;
using EducationUI;

public class TouchCowboyPromoteButtonStep : NPCGuideStep {
    public override void StepProcess() {
        base.StepProcess();

        CowboyWindow window = GetTopWindow() as CowboyWindow;
        CowboyPackUI.HiredCellNode node = window.mainNode.cowboyListNode.hiredList.GetChildAt(0) as CowboyPackUI.HiredCellNode;
        node.checkedStatus.selectedPage = "checked";
        GObject gObject = node.promoteBtn;
        this.SetGestures(gObject, gObject);
    }
}
