/*
 * Guide step that completes at once if the battle prepare node already shows its battle entrance
 * tab; otherwise it points gestures at the bar building button's touch graph on the ground node
 * and does not complete here.
 */
using DG.Tweening;
using UnityEngine;
using FairyGUI;
using GameLib.NotificationCenter;

public class ChangeBattleTabStep : NPCGuideStep
{
    #region Constructor
    public ChangeBattleTabStep()
    {
    }
    #endregion

    #region Instance Methods

    public override void StepPrepare()
    {
        base.StepPrepare();

        var node = EducationUI.EducationNode.educationNode.battlePrepareNode;

        if (node.Tab != EducationUI.BattlePrepareNodeTab.BattleEntrance)
        {
            var touchGraph = EducationUI.EducationNode.educationNode.groundNode.battePrepareGroundNode.barBuildingBtn.touchGraph;
            base.SetGestures(touchGraph, touchGraph, null);
        }
        else
        {
            this.StepComplete();
        }
    }

    #endregion

    #region Private Methods

    #endregion
}
