/*
 * Guide step that lets the battle run while it waits. Processing sets gestures on the battle
 * window itself. Completion comes only from the popup-show notification registered in the
 * constructor: on each one, the step completes if the popup manager's second window is named
 * "BattleNode".
 */
using DG.Tweening;
using UnityEngine;
using FairyGUI;
using GameLib.NotificationCenter;
using Battle;

public class BattleWaitingGameStep : NPCGuideStep
{
    #region Constructor

    public BattleWaitingGameStep()
    {
        // Registered for the life of the instance, so checkComplete can run even before
        // StepProcess has.
        NotificationCenter.Default.Register("PopupWindowOnShowNotification", this, this.checkComplete);
    }

    #endregion

    #region Instance Methods

    /// <summary>
    /// The battle goes on under the guide: the mask opens over it, so the player can fight.
    /// </summary>
    public override void StepProcess()
    {
        base.StepProcess();

        var topWindow = GetTopWindow() as BattleWindow;
        if (topWindow != null)
        {
            this.SetGestures(topWindow, topWindow);
        }
    }

    #endregion

    #region Private Methods

    private void checkComplete(NotificationMessage msg)
    {
        var secondWindow = SingletonData<PopupManager>.Instance.GetSecondWindow();
        if (secondWindow != null && secondWindow.ResourceName == "BattleNode")
        {
            this.StepComplete();
        }
    }

    #endregion
}
