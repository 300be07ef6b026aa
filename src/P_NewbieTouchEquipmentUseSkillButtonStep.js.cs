/*
 * Points gestures at the battle window's weapon skill node, with the whole window as the second
 * target. The step completes at once when there is no battle window or the weapon node's status is
 * NULL.
 */
using Battle;
using FairyGUI;

public class NewbieTouchEquipmentUseSkillButtonStep : NPCGuideStep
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
        if (top.mainNode.equipmentSkillButtonNode.weaponNode.status == EquipmentSkillNodeStatus.NULL)
        {
            this.StepComplete();
            return;
        }
        var node = top.mainNode.equipmentSkillButtonNode.weaponNode;
        SetGestures(node, top);
    }
}
