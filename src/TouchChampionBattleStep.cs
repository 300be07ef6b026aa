/*
 * Guide step that, when processing starts, sets gestures on the battle button of the top champion
 * main window, or ends the step if some other window is on top.
 */
using DG.Tweening;
using UnityEngine;
using FairyGUI;
using GameLib.NotificationCenter;

public class TouchChampionBattleStep : NPCGuideStep
{
    #region Constructor
    public TouchChampionBattleStep()
    {
    }
    #endregion

    #region Instance Methods

    public override void StepProcess()
    {
        base.StepProcess();

        var topWindow = GetTopWindow() as ChampionMainWindow;
        if (topWindow == null)
        {
            this.StepEnd();
            return;
        }

        var slot = topWindow.mainNode.battleBtn;
        base.SetGestures(slot, slot, null);
    }

    #endregion

    #region Private Methods

    #endregion
}
