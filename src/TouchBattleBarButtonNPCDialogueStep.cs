/*
 * Dialogue guide step that, while its text is being prepared, sets gestures on the icon child of
 * the bar building button on the ground node; when the text goes out, it hides the global gesture,
 * but only while this is the guiding step.
 */
using DG.Tweening;
using UnityEngine;
using FairyGUI;
using GameLib.NotificationCenter;

public class TouchBattleBarButtonNPCDialogueStep : NPCGuideStep
{
    #region Constructor
    public TouchBattleBarButtonNPCDialogueStep()
    {
    }
    #endregion

    #region Instance Methods
    public override void ShowTextPrepareEvent()
    {
        base.ShowTextPrepareEvent();

        var node  = EducationUI.EducationNode.educationNode.groundNode;
        var btn   = node.battePrepareGroundNode.barBuildingBtn.GetChild("icon");

        base.SetGestures(btn, btn, null);
    }

    public override void ShowOutPrepareEvent()
    {
        if (!this.IsGuidingStep())
        {
            return;
        }

        GlobalController.Instance.HideGesture();
    }

    #endregion
}
