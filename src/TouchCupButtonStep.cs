/*
 * Guide step that points gestures at the background of the CupRank cell in the battle prepare node
 * and blocks touch effects on that node's list, stored in _mainList. If the cell or its background
 * is missing, the step ends before any gesture is set.
 */
using DG.Tweening;
using UnityEngine;
using FairyGUI;
using GameLib.NotificationCenter;

public class TouchCupButtonStep : NPCGuideStep
{
    #region Constructor
    public TouchCupButtonStep()
    {
    }
    #endregion

    #region Instance Methods

    public override void StepProcess()
    {
        base.StepProcess();

        var node = EducationUI.EducationNode.educationNode.battlePrepareNode;
        var cell = node.getBattleRankCellNode(BattleModeType.CupRank);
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
        base.SetGestures(btn, btn, null);

        _mainList = node.list;
        this.ForbiddenTouchEffect(_mainList);
    }

    #endregion
}
