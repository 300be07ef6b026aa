/*
 * Guide step that, when processing starts, sets gestures on the close button of the contributions
 * window on top; it does not complete itself.
 */
using DG.Tweening;
using UnityEngine;
using FairyGUI;
using GameLib.NotificationCenter;

public class TouchCloseContibutionsWindowBtnStep : NPCGuideStep
{
    #region Constructor
    public TouchCloseContibutionsWindowBtnStep()
    {
    }
    #endregion

    #region Instance Methods
    public override void StepProcess()
    {
        base.StepProcess();

        var topWindow = this.GetTopWindow() as ContributionsWindow;

        var btn = topWindow.mainNode.closeButton;

        base.SetGestures(btn, btn, null);
    }
    #endregion

    #region Private Methods
    #endregion
}
