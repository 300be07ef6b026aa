/*
 * Points gestures at the hero skill button, with the whole battle window as the second target. The
 * step completes at once when there is no battle window or the hero skill node's status is NULL.
 */
using Battle;
using FairyGUI;

public class NewbieTouchUseSkillButtonStep : NPCGuideStep
{

    public override void StepProcess()
    {
        base.StepProcess();
        var top = GetTopWindow() as BattleWindow;
        if (top == null)
        {
            this.StepComplete();
            return;
        }
        if (top.mainNode.shootAndSkillNode.heroSkillNode.status == HeroSkillNodeStatus.NULL)
        {
            this.StepComplete();
            return;
        }

        var node = top.mainNode.shootAndSkillNode.heroSkillNode.heroSkillBtn;
        SetGestures(node, top);
    }
}
