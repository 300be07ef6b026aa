/*
 * Guide step that sets gestures for the hero skill button of the top battle window and passes the
 * whole window as the second argument, where most steps pass the button again; it ends if no
 * battle window is on top.
 */
using DG.Tweening;
using UnityEngine;
using FairyGUI;
using GameLib.NotificationCenter;
using Battle;

public class TouchUseSKillButtonStep : NPCGuideStep
{
    #region Constructor
    public TouchUseSKillButtonStep()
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

        var btn = topWindow.mainNode.shootAndSkillNode.heroSkillNode.heroSkillBtn;
        base.SetGestures(btn, topWindow, null);
    }

    #endregion
}
