/*
 * Guide step that blocks touch effects on the trade bar's fuse slot list and puts gestures on slot
 * button 0.
 */
using FairyGUI;
using DG.Tweening;
using EducationUI;
public class TouchCollectComplexBtnStep : NPCGuideStep 
{
	public TouchCollectComplexBtnStep()
	{
	}

	public override void StepProcess()
	{
		base.StepProcess();
		FuseSlotListNode slotListNode = EducationNode.educationNode.subTopBar.tradeBar.slotListNode;
		this._mainList = slotListNode.slotList;
		ForbiddenTouchEffect(this._mainList);
		FuseSlotBtn slotBtn = slotListNode.GetSlotBtn(0);
		SetGestures(slotBtn, slotBtn, null);
	}
}
