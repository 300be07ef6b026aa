/*
 * Guide step that finds the trade cell on the trade tab, puts gestures on its confirm button and
 * blocks touch effects on the trade list. If no cell is found, the step ends instead.
 */
using FairyGUI;
using DG.Tweening;
using EducationUI;
public class TouchExchangeTradeGoBtnStep : NPCGuideStep 
{
	public TouchExchangeTradeGoBtnStep()
	{
	}

	public override void StepProcess()
	{
		base.StepProcess();
		TradeNode tradeNode = EducationNode.educationNode.GetChildByTabPage("trade") as TradeNode;
		TradeCellNode tradeCellNode = tradeNode.GetTradeCellNode();
		if (tradeCellNode == null)
		{
			base.StepEnd();
			return;
		}
		GObject confirmButton = tradeCellNode.confirmButton;
		SetGestures(confirmButton, confirmButton, null);
		this._mainList = tradeNode.list;
		ForbiddenTouchEffect(this._mainList);
	}
}
