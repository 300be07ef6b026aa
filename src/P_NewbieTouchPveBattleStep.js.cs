/// <summary>
/// On prepare, points gestures at guideTouchNode of the top window, which must be a
/// PVEAdventureWindow.
/// </summary>
public class NewbieTouchPveBattleStep : NPCGuideStep
{
    public override void StepPrepare()
    {
        base.StepPrepare();
        var top = GetTopWindow() as PVEAdventureWindow;
        var node = top.mainNode.guideTouchNode;
        SetGestures(node, node);
    }
}
