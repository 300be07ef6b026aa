/*
 * Guide step that scrolls the battle tab's prepare node until the League entry is centred, then
 * completes from the scroll callback; the _isDestroyed check stops a callback that arrives after
 * destruction from completing the step.
 */
using DG.Tweening;
using UnityEngine;
using FairyGUI;
using GameLib.NotificationCenter;

public class MoveToLeagueButtonStep : NPCGuideStep
{
    #region Constructor
    public MoveToLeagueButtonStep()
    {
    }
    #endregion

    #region Instance Methods

    public override void StepPrepare()
    {
        base.StepPrepare();

        var node = EducationUI.EducationNode.educationNode.GetChildByTabPage("battle") as EducationUI.BattlePrepareNode;
        node.ScrollToCentre(BattleModeType.League, delegate ()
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
