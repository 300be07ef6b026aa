/*
 * Battle guide step that completes without a battle window on top; otherwise it sets gestures on
 * the window and completes when the hero skill node's status is NULL.
 */
using Battle;
using FairyGUI;

public class NewbieCheckUseSkillStep : NPCGuideStep
{
    public override void StepProcess()
    {
        base.StepProcess();
        var top = GetTopWindow() as BattleWindow;
        if (top == null)
        {
            StepComplete();
            return;
        }

        SetGestures(top, top);

        if (top.mainNode.shootAndSkillNode.heroSkillNode.status == HeroSkillNodeStatus.NULL)
            StepComplete();
    }
}
