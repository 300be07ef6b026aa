/*
 * Guide step with no members beyond a constructor; all behavior comes from NPCGuideStep.
 */
using FairyGUI;
using DG.Tweening;
using EducationUI;
public class WaitUnlockFuseSystemAniStep : NPCGuideStep 
{
	public WaitUnlockFuseSystemAniStep()
	{
	}
}
