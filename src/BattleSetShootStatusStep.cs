/*
 * Guide step that, when processing starts, calls RecoverShootAnimation on the top battle window's
 * main node and completes at once, or ends the step if the top window is not a battle window.
 */
using DG.Tweening;
using UnityEngine;
using FairyGUI;
using GameLib.NotificationCenter;
using Battle;

public class BattleSetShootStatusStep : NPCGuideStep
{
    #region Constructor
    public BattleSetShootStatusStep()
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

        topWindow.mainNode.RecoverShootAnimation();

        this.StepComplete();
    }

    #endregion
}
