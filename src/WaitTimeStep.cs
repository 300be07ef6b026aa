/*
 * Guide step that completes after a delay. Preparation reads Config.Time and, after removing any
 * earlier registration, schedules TimeOut to run once, with repeat count 1, after that many
 * seconds. TimeOut completes the step unless it has been destroyed. Completing, ending or clearing
 * guide data removes the timer, so a step closed early never fires late.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using FairyGUI;
using GameLib.NotificationCenter;

public class WaitTimeStep : NPCGuideStep
{
    #region Constructor
    public WaitTimeStep()
    {
    }
    #endregion

    #region Instance Methods

    public override void ClearGuideData()
    {
        Timers.inst.Remove(this.TimeOut);

        base.ClearGuideData();
    }

    public override void StepPrepare()
    {
        base.StepPrepare();

		var time = Config.Time;

        Timers.inst.Remove(this.TimeOut);
        Timers.inst.Add(time, 1, this.TimeOut);
    }

    #endregion

    #region Private Methods

    private void TimeOut(object param = null)
    {
        if (_isDestroyed)
        {
            return;
        }

        this.StepComplete();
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
