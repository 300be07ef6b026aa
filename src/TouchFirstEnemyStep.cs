/*
 * Guide step that sets gestures on the battle button of the guide's first enemy in the top league
 * main window, ending the step when that window is not on top or no such enemy node exists.
 */
using DG.Tweening;
using UnityEngine;
using FairyGUI;
using GameLib.NotificationCenter;

public class TouchFirstEnemyStep : NPCGuideStep
{
    #region Constructor

    public TouchFirstEnemyStep()
    {
    }

    #endregion

    #region Instance Methods

    public override void StepProcess()
    {
        base.StepProcess();

        var topWindow = GetTopWindow() as LeagueMainWindow;
        if (topWindow == null)
        {
            this.StepEnd();
            return;
        }

        var slot = topWindow.getGuideFirstEnemyNode();
        if (slot == null)
        {
            this.StepEnd();
            return;
        }

        var btn = slot.battleButton;
        base.SetGestures(btn, btn, null);
    }

    #endregion
}
