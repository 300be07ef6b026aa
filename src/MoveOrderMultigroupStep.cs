/*
 * Guide step that tweens the trade list scroll to posY 0 over half a second with bounce-back off.
 * It then calls ScrollToOrderTrade with 1f, whose callback completes the step.
 */
using FairyGUI;
using DG.Tweening;
using EducationUI;
public class MoveOrderMultigroupStep : NPCGuideStep 
{
	public MoveOrderMultigroupStep()
	{
	}

	public override void StepProcess()
	{
		base.StepProcess();
		EducationUI.TradeNode tradeNode = EducationNode.educationNode.tradeNode;
		tradeNode.list.scrollPane.bouncebackEffect = false;
		DOTween.To(delegate
		{
			return tradeNode.list.scrollPane.posY;
		}, delegate(float x)
		{
			tradeNode.list.scrollPane.SetPosY(x, false);
		}, 0f, 0.5f).SetTarget(tradeNode.list.scrollPane);
		ScrollToOrderTrade(1f, delegate
		{
			this.StepComplete();
		});
	}
}
