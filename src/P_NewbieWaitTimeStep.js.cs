/*
 * Completes the step after a single FairyGUI timer tick of Config.Time seconds, started on
 * prepare. Prepare removes any earlier timeout before adding a new one, so only one is pending.
 * Clearing guide data, completing and ending each remove the timer.
 */
using FairyGUI;

public class NewbieWaitTimeStep : NPCGuideStep
{
    public override void ClearGuideData()
    {
        Timers.inst.Remove(TimeOut);
        base.ClearGuideData();
    }

    public override void StepPrepare()
    {
        base.StepPrepare();
        float time = Config.Time;
        Timers.inst.Remove(TimeOut);
        Timers.inst.Add(time, 1, TimeOut);
    }

    private void TimeOut(object param = null)
    {
        // A tick that fires after the step is destroyed does nothing.
        if (_isDestroyed) return;
        this.StepComplete();
    }

    public override void StepComplete()
    {
        Timers.inst.Remove(TimeOut);
        base.StepComplete();
    }

    public override void StepEnd()
    {
        Timers.inst.Remove(TimeOut);
        base.StepEnd();
    }
}
