/*
 * Dialogue step that shows a separate copy of the main NPC button. Preparing it, with an education
 * node present, creates an NpcButton with the main button's position and human data, attaches an
 * Npc1 skeleton animation running the guide and hold1 animations, and adds the button to the
 * education node. Completion hides the newbie guide mask, shows the main NPC button again, and
 * disposes of the copy.
 */
using EducationUI;
using UnityEngine;
using Spine.Unity;
using FairyGUI;
using DG.Tweening;

public class NewbieNPCDialogueStep : NPCDialogueStep
{
    private SkeletonAnimation _sa;

    private NpcButton _node;

    public override void StepPrepare()
    {
        base.StepPrepare();
        if (EducationNode.educationNode != null)
        {
            _node = NpcButton.CreateInstance();

            var main = EducationNode.educationNode.groundNode.npcButton;
            _node.position = main.position;
            _node.humanData = main.humanData;

            _sa = SkeletonAnimation_Init.getSkeletonAnimationGGraph("Npc1", 2f, _node.npcGraph);
            _sa.runSeriesAnimation("guide", "hold1");

            EducationNode.educationNode.AddChild(_node);
        }
    }

    public override void StepComplete()
    {
        base.StepComplete();

        if (EducationNode.educationNode != null)
        {
            EducationNode.educationNode.newbieGuideMask.visible = false;
            EducationNode.educationNode.groundNode.npcButton.visible = true;
        }

        // Release the copy's graph before disposing the copy itself. No copy was made without the
        // education node.
        if (_node != null)
        {
            FairyGUIConvert.NativeObjectDispose(_node.npcGraph);
            _sa = null;
            _node.Dispose();
        }
    }
}
