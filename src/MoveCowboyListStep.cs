/*
 * Scrolls the promote window's upgrade-level list to y 400 with animation, then completes at once.
 */
using FairyGUI;
using EducationUI;

public class MoveCowboyListStep : NPCGuideStep {

    public override void StepProcess() {
        base.StepProcess();

        CowboyPromoteWindow window = (GetTopWindow() as CowboyPromoteWindow);
        window.mainNode.upgradeLevelNode.scrollPane.SetPosY(400, true);
        base.StepComplete();
    }
}
