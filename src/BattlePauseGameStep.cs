/*
 * Guide step that pauses the battle through the battle window's main node and then completes. It
 * tries when processing starts and again from ProcessUpdateStatus. If no battle window is on top,
 * PauseGame returns without completing, so the step stays open for the next try.
 */
using DG.Tweening;
using UnityEngine;
using FairyGUI;
using GameLib.NotificationCenter;
using Battle;

public class BattlePauseGameStep : NPCGuideStep
{
    #region Constructor
    public BattlePauseGameStep()
    {
    }
    #endregion

    #region Instance Methods

    public override void StepProcess()
    {
        base.StepProcess();

        this.PauseGame();
    }

    protected override void ProcessUpdateStatus()
    {
        this.PauseGame();

        base.ProcessUpdateStatus();
    }

    #endregion

    #region Private Methods

    private void PauseGame()
    {
        var topWindow = GetTopWindow() as BattleWindow;
        if (topWindow == null)
        {
            return;
        }
        topWindow.mainNode.pauseGame();

        this.StepComplete();
    }

    #endregion
}
