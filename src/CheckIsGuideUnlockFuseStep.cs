/*
 * Guide step that completes at once if the trade ground's fuse lock node is visible, and otherwise
 * ends without completing.
 */
using FairyGUI;
using DG.Tweening;
using EducationUI;
public class CheckIsGuideUnlockFuseStep : NPCGuideStep 
{
	public CheckIsGuideUnlockFuseStep()
	{
	}

	public override void StepProcess()
	{
		base.StepProcess();
		if (EducationNode.educationNode.groundNode.tradeGroundNode.tradeFuseLockNode.visible)
		{
			StepComplete();
		}
		else
		{
			base.StepEnd();
		}
	}
}
