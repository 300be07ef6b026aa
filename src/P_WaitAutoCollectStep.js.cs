using EducationUI;
using GameLib.NotificationCenter;

public class WaitAutoCollectStep : NPCGuideStep
{
    int _index;

    public WaitAutoCollectStep()
    {
        // This handler is registered for the object's whole life, so collect results are counted
        // even before StepProcess runs.
        NotificationCenter.Default.Register("MantoCollectResult", this, (msg) =>
        {
            _index++;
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
        // Production is switched on here, and collect results then count up to
        // Config.AutoCollectCount.
        EducationNode.educationNode.canProduct = true;

        manto.activateNode.GuideReloadProductAnimation();
    }
}
