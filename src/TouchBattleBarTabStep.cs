/*
 * Guide step that, during preparation, sets gestures on the education node's battle tab button; it
 * does not complete itself.
 */
using DG.Tweening;
using UnityEngine;
using FairyGUI;
using GameLib.NotificationCenter;

public class TouchBattleBarTabStep : NPCGuideStep
{
    #region Constructor

    public TouchBattleBarTabStep()
    {
    }

    #endregion

    #region Instance Methods

    public override void StepPrepare()
    {
        base.StepPrepare();

        var slot = EducationUI.EducationNode.educationNode.battleTabBtn;
        base.SetGestures(slot, slot, null);
    }

    #endregion
}
