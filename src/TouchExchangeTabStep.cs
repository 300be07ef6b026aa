/*
 * Guide step that puts gestures on the trade bar's exchange tab when processing starts.
 */
using FairyGUI;
using DG.Tweening;
using EducationUI;
public class TouchExchangeTabStep : NPCGuideStep 
{
	public TouchExchangeTabStep()
	{
	}

	public override void StepProcess()
	{
		base.StepProcess();
		GObject exchangeTab = EducationNode.educationNode.subTopBar.tradeBar.exchangeTab;
		SetGestures(exchangeTab, exchangeTab, null);
	}
}
