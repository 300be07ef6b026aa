/*
 * Guide step that points gestures at the fighting button of the first enemy in the top champion
 * rival window and blocks touch effects on that window's main list, kept in _mainList. It ends the
 * step if that window is not on top or the first enemy node is missing.
 */
using DG.Tweening;
using UnityEngine;
using FairyGUI;
using GameLib.NotificationCenter;

public class TouchChampionRivalStep : NPCGuideStep
{
    #region Constructor
    public TouchChampionRivalStep()
    {
    }
    #endregion

    #region Instance Methods

    public override void StepProcess()
    {
        base.StepProcess();

        var topWindow = GetTopWindow() as ChampionRivalWindow;
        if (topWindow == null)
        {
            this.StepEnd();
            return;
        }

        var slot = topWindow.getEnemyNode(0);
        if (slot == null)
        {
            this.StepEnd();
            return;
        }

        var btn = slot.fightingBtn;
        base.SetGestures(btn, btn, null);

        _mainList = topWindow.mainNode.list;
        this.ForbiddenTouchEffect(_mainList);
    }

    #endregion
}
