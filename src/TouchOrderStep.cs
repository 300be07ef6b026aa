/*
 * Guide step that puts gestures on the confirm button of the trade tab's trade cell and blocks
 * touch effects on the trade list. If no cell is found, the step ends.
 */
using FairyGUI;
using DG.Tweening;
using EducationUI;
public class TouchOrderStep : NPCGuideStep 
{
	public TouchOrderStep()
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
