/*
 * Guide step that flags the battle prepare node's League cell to play its unlock animation for the
 * guide and starts it through playLeagueUnlockAnimation; the step completes when the animation's
 * callback runs, and ends at once if the cell is missing.
 */
using DG.Tweening;
using UnityEngine;
using FairyGUI;
using GameLib.NotificationCenter;

public class WaitUnlockLeagueAnimationStep : NPCGuideStep
{
    #region Constructor
    public WaitUnlockLeagueAnimationStep()
    {
    }
    #endregion

    #region Instance Methods

    public override void StepPrepare()
    {
        base.StepPrepare();

        var node = EducationUI.EducationNode.educationNode.battlePrepareNode;
        var cell = node.getBattleRankCellNode(BattleModeType.League);
        if (cell == null)
        {
            this.StepEnd();
            return;
        }

        cell.guidePlayUnlockAni = true;

        cell.playLeagueUnlockAnimation(delegate ()
        {
            this.StepComplete();
        });
    }

    #endregion
}
