/*
 * Guide step that waits for the top league main window to report isGuideReloadView. Processing
 * checks once right away and registers TimeOut with repeat count 0, which FairyGUI repeats every
 * 0.1 seconds until it is removed. The step completes once the flag is set, and ends if that
 * window is not on top. ClearGuideData, StepComplete and StepEnd each remove the timer.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using FairyGUI;
using GameLib.NotificationCenter;

public class WaitLeagueWebStep : NPCGuideStep
{
    #region Constructor
    public WaitLeagueWebStep()
    {
    }
    #endregion

    #region Instance Methods

    public override void ClearGuideData()
    {
        Timers.inst.Remove(this.TimeOut);

        base.ClearGuideData();
    }

    public override void StepProcess()
    {
        base.StepProcess();

        Timers.inst.Remove(this.TimeOut);
        Timers.inst.Add(0.1f, 0, this.TimeOut);

        this.TimeOut();
    }

    #endregion

    #region Private Methods

    private void TimeOut(object param = null)
    {
        var topWindow = GetTopWindow() as LeagueMainWindow;
        if (topWindow == null)
        {
            this.StepEnd();
            return;
        }

        if (topWindow.isGuideReloadView)
        {
            this.StepComplete();
        }
    }

    public override void StepComplete()
    {
        Timers.inst.Remove(this.TimeOut);

        base.StepComplete();
    }

    public override void StepEnd()
    {
        Timers.inst.Remove(this.TimeOut);

        base.StepEnd();
    }

    #endregion
}
