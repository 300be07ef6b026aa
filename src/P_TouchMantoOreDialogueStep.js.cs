/// <summary>
/// Dialogue step that scrolls to the trigger's manto with a Manto-type gesture, passing 0.2f, and
/// refuses touch events.
/// </summary>
public class TouchMantoOreDialogueStep : NPCDialogueStep
{
    public override void StepProcess()
    {
        base.StepProcess();
        ScrollToManto(this.GuideConfig.Trigger.MantoId, NPCGuideStepMantoGesturesType.Manto, 0.2f);
    }

    public override bool CanTouchEvent()
    {
        return false;
    }
}
