/*
 * Clears the promote window's guide mask by setting its status page to "none", then ends the step.
 */
using FairyGUI;
using EducationUI;

public class EatCowboySkillEndStep : NPCGuideStep {
    public override void StepProcess() {
        base.StepProcess();

        CowboyPromoteWindow window = (GetTopWindow() as CowboyPromoteWindow);
        window.mainNode.guideStatus.selectedPage = "none";
        base.StepEnd();
    }
}
