/*
 * Dialogue step that points at btn3 in the selected node of the order cell returned by
 * GetOrderCellNode. It shows the guide mask, puts gestures on that button's guideTouchNode, lifts
 * the selected node to the "21" sorting layer and blocks touch effects on the trade list.
 * StepComplete and StepEnd both hide the mask and restore the layer; StepEnd skips this when the
 * education node is absent.
 */
using FairyGUI;
using DG.Tweening;
using EducationUI;
public class NPCDialogueAndTouchMultigroupStep : NPCDialogueStep 
{
	public NPCDialogueAndTouchMultigroupStep()
	{
	}

	public override void StepProcess()
	{
		base.StepProcess();
		// Without the education node, the step ends before touching any UI.
		if (EducationNode.educationNode == null)
		{
			base.StepEnd();
			return;
		}
		EducationNode.educationNode.guideMask.visible = true;
		TradeNode tradeNode = EducationNode.educationNode.tradeNode;
		OrderCellNode orderCellNode = tradeNode.GetOrderCellNode();
		OrderCompleteCountSelectedBtn btn = orderCellNode.selectedNode.btn3;
		SetGestures(btn.guideTouchNode, btn, null);
		Common.ChangeGraphicsLayer(orderCellNode.selectedNode.displayObject, "21");
		this._mainList = tradeNode.list;
		ForbiddenTouchEffect(this._mainList);
	}

	public override void StepComplete()
	{
		EducationNode.educationNode.guideMask.visible = false;
		TradeNode tradeNode = EducationNode.educationNode.tradeNode;
		OrderCellNode orderCellNode = tradeNode.GetOrderCellNode();
		Common.ChangeGraphicsLayer(orderCellNode.selectedNode.displayObject, FairyGUI.NGraphics.sortingLayer);
		base.StepComplete();
	}

	public override bool CanTouchEvent()
	{
		return false;
	}

	public override void StepEnd()
	{
		if (EducationNode.educationNode != null)
		{
			EducationNode.educationNode.guideMask.visible = false;
			TradeNode tradeNode = EducationNode.educationNode.tradeNode;
			OrderCellNode orderCellNode = tradeNode.GetOrderCellNode();
			Common.ChangeGraphicsLayer(orderCellNode.selectedNode.displayObject, FairyGUI.NGraphics.sortingLayer);
		}
		base.StepEnd();
	}
}
