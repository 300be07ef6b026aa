/*
 * On prepare, points gestures at the duleBtn of the top window, which must be a
 * BattleTeamChooseWindow.
 */
using EducationUI;

public class NewbieTouchBattleWindowStep : NPCGuideStep
{
    public override void StepPrepare()
    {
        base.StepPrepare();
        var top = GetTopWindow() as BattleTeamChooseWindow;
        var node = top.mainNode.duleBtn;
        SetGestures(node, node);
    }
}
