/*
 * Guide step that, when processing starts, sets gestures on the close button of the top champion
 * main window, or ends the step if some other window is on top.
 */
using DG.Tweening;
using UnityEngine;
using FairyGUI;
using GameLib.NotificationCenter;

public class TouchChampionCloseButtonStep : NPCGuideStep
{
    #region Constructor
    public TouchChampionCloseButtonStep()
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

        var btn = topWindow.mainNode.closeButton;
        base.SetGestures(btn, btn, null);
    }

    #endregion
}
