/*
 * Dialogue step that, once its text has shown, scrolls the mates list to vertical position 400 and
 * sizes the mates node's mask to the list width and the first list child's height plus 230; when
 * the step ends it collapses that mask to zero size.
 */
using DG.Tweening;
using UnityEngine;
using FairyGUI;
using GameLib.NotificationCenter;

public class AllianceNPCDialogue2Step : NPCDialogueStep
{
    #region Constructor

    public AllianceNPCDialogue2Step()
    {
    }

    #endregion

    #region Instance Methods

    public override void ShowTextEndEvent()
    {
        var node = EducationUI.EducationNode.educationNode.matesNode;
        node.list.scrollPane.posY = 400;

        node.mask.y    = 0;
        node.mask.width  = node.list.width;
        node.mask.height = node.list.GetChildAt(0).height + 230;

        base.ShowTextEndEvent();
    }

    public override void StepEnd()
    {
        // The mask is reset only while the education node still exists.
        if (EducationUI.EducationNode.educationNode != null)
        {
            var node = EducationUI.EducationNode.educationNode.matesNode;
            node.mask.width  = 0;
            node.mask.height = 0;
        }

        base.StepEnd();
    }

    #endregion
}
