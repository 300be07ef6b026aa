/*
 * Battle guide step that completes at once without a battle window on top; otherwise it sets
 * gestures on that window and completes when the weapon skill node's status is NULL.
 */
using Battle;
using FairyGUI;

public class NewbieCheckEquipmentUseSkillStep : NPCGuideStep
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

        if (top.mainNode.equipmentSkillButtonNode.weaponNode.status == EquipmentSkillNodeStatus.NULL)
            StepComplete();
    }
}
