/*
 * Guide step that scrolls the battle tab's prepare node until the CupRank entry is centred, then
 * completes from the scroll callback; the _isDestroyed check stops a callback that arrives after
 * destruction from completing the step.
 */
using DG.Tweening;
using UnityEngine;
using FairyGUI;
using GameLib.NotificationCenter;

public class MoveToCupRankButtonStep : NPCGuideStep
{
    #region Constructor

    public MoveToCupRankButtonStep()
    {
    }

    #endregion

    #region Instance Methods

    public override void StepPrepare()
    {
        base.StepPrepare();

        var node = EducationUI.EducationNode.educationNode.GetChildByTabPage("battle") as EducationUI.BattlePrepareNode;
        node.ScrollToCentre(BattleModeType.CupRank, delegate ()
        {
            if (_isDestroyed)
            {
                return;
            }

            this.StepComplete();
        });
    }

    #endregion
}
