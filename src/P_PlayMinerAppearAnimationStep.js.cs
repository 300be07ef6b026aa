/*
 * Plays the guide appear animation on the activate node of the manto cell named by the trigger's
 * MantoId on the manto tab, and ends the step when that cell is missing. Touch events are refused.
 */
using EducationUI;

public class PlayMinerAppearAnimationStep : NPCGuideStep
{
    public override void StepProcess()
    {
        base.StepProcess();
        var node = EducationNode.educationNode.GetChildByTabPage("manto") as MantoNode;
        var manto = node.GetMantoCellNode(GuideConfig.Trigger.MantoId);
        if (manto == null)
        {
            this.StepEnd();
            return;
        }
        manto.activateNode.GuidePlayAppearAnimation();
    }

    public override bool CanTouchEvent()
    {
        return false;
    }
}
