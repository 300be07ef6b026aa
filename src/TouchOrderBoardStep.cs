/*
 * Guide step that puts gestures on the guide touch area of the order board on the trade ground.
 */
using FairyGUI;
using DG.Tweening;
using EducationUI;
public class TouchOrderBoardStep : NPCGuideStep 
{
	public TouchOrderBoardStep()
	{
	}

	public override void StepProcess()
	{
		base.StepProcess();
		GObject guideTouch = EducationNode.educationNode.groundNode.tradeGroundNode.tradeOrderNode.order.guideTouch;
		SetGestures(guideTouch, guideTouch, null);
	}
}
