/*
 * Guide step that, once processing starts, resumes the battle on the top battle window and
 * completes at once; if the top window is not a battle window, the step ends instead.
 */
using DG.Tweening;
using UnityEngine;
using FairyGUI;
using GameLib.NotificationCenter;
using Battle;

public class BattleResumeGameStep : NPCGuideStep
{
    #region Constructor
    public BattleResumeGameStep()
    {
    }
    #endregion

    #region Instance Methods

    public override void StepProcess()
    {
        base.StepProcess();

        var topWindow = GetTopWindow() as BattleWindow;
        if (topWindow == null)
        {
            this.StepEnd();
            return;
        }
        topWindow.mainNode.resumeGame();

        this.StepComplete();
    }

    #endregion
}
