/*
 * Points gestures at the battle window's shoot button, with the whole window as the second target,
 * and completes at once when there is no battle window.
 */
using Battle;
using FairyGUI;

public class NewbieTouchUseShootStep : NPCGuideStep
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

        var node = top.mainNode.shootAndSkillNode.shootButton;
        SetGestures(node, top);
    }
}
