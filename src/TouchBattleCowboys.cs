/*
 * Guide step that, when processing starts, sets gestures on the team node of the battle prepare
 * ground node; it does not complete itself.
 */
using DG.Tweening;
using UnityEngine;
using FairyGUI;
using GameLib.NotificationCenter;

public class TouchBattleCowboys : NPCGuideStep
{
    #region Constructor

    public TouchBattleCowboys()
    {
    }

    #endregion

    #region Instance Methods

    public override void StepProcess()
    {
        base.StepProcess();

        var btn = EducationUI.EducationNode.educationNode.groundNode.battePrepareGroundNode.teamNode;
        base.SetGestures(btn, btn, null);
    }

    #endregion
}
