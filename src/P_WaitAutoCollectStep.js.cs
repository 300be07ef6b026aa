/*
 * Waits for a number of automatic manto collections. StepProcess finds the trigger's manto cell on
 * the manto tab and ends the step if the cell is missing. Otherwise it enables production on the
 * education node and reloads the cell's product animation. Each MantoCollectResult notification
 * then raises a counter until Config.AutoCollectCount is reached. The finalizer unregisters the
 * handler.
 */
using EducationUI;
using GameLib.NotificationCenter;

public class WaitAutoCollectStep : NPCGuideStep
{
    int _index;

    public WaitAutoCollectStep()
    {
        // Collect results count only from StepProcess until the step completes.
        NotificationCenter.Default.Register("MantoCollectResult", this, (msg) =>
        {
            if (Status != GuideStepStatus.Process)
            {
                return;
            }
            _index++;
            // With AutoCollectCount 3, the third counted result completes the step.
            if (_index >= Config.AutoCollectCount)
            {
                StepComplete();
            }
        });
    }

    ~WaitAutoCollectStep()
    {
        NotificationCenter.Default.RemoveRegister("MantoCollectResult", this, null);
    }

    public override void StepProcess()
    {
        base.StepProcess();
        var node = EducationNode.educationNode.GetChildByTabPage("manto") as MantoNode;
        var manto = node.GetMantoCellNode(GuideConfig.Trigger.MantoId);
        if (manto == null)
        {
            this.StepEnd();
            return;
        }
        EducationNode.educationNode.canProduct = true;

        manto.activateNode.GuideReloadProductAnimation();
    }
}
