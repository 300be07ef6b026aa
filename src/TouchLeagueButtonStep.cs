/*
 * Guide step that points gestures at the background of the League cell in the battle prepare node
 * and blocks touch effects on that node's list. It ends the step when the cell or its background
 * is missing, or when the league data handler's IsSetting flag is on.
 */
using DG.Tweening;
using UnityEngine;
using FairyGUI;
using GameLib.NotificationCenter;

public class TouchLeagueButtonStep : NPCGuideStep
{
    #region Constructor

    public TouchLeagueButtonStep()
    {
    }

    #endregion

    #region Instance Methods

    public override void StepProcess()
    {
        base.StepProcess();

        var node = EducationUI.EducationNode.educationNode.battlePrepareNode;
        var cell = node.getBattleRankCellNode(BattleModeType.League);
        if (cell == null)
        {
            this.StepEnd();
            return;
        }

        var btn = cell.bg;
        if (btn == null)
        {
            this.StepEnd();
            return;
        }

        // All three checks run before any gesture is set, so an ended step leaves no gesture and
        // no touch block behind.
        if (ConfigHandler<LeagueDataHandler>.Instance.IsSetting)
        {
            this.StepEnd();
            return;
        }

        base.SetGestures(btn, btn, null);

        _mainList = node.list;
        this.ForbiddenTouchEffect(_mainList);
    }

    #endregion
}
