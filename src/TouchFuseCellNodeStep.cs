/*
 * Guide step for slot button 0 in the trade bar. If that slot is not Fusing, the step ends.
 * Otherwise gestures go on its complex icon, and a repeating one-second timer polls the slot until
 * its status reaches Complete, which completes the step. StepComplete and ClearGuideData both
 * remove the timer.
 */
using System.Collections.Generic;
using FairyGUI;
using DG.Tweening;
using EducationUI;
public class TouchFuseCellNodeStep : NPCGuideStep 
{
	public TouchFuseCellNodeStep()
	{
	}

	public override void ClearGuideData()
	{
		Timers.inst.Remove(timeOver);
		base.ClearGuideData();
	}

	public override void StepProcess()
	{
		base.StepProcess();
		FuseSlotListNode slotListNode = EducationNode.educationNode.subTopBar.tradeBar.slotListNode;
		FuseSlotBtn slotBtn = slotListNode.GetSlotBtn(0);
		if (slotBtn.slotData.Status != FuseSlotStatus.Fusing)
		{
			base.StepEnd();
			return;
		}
		SetGestures(slotBtn.complexIcon, slotBtn, null);
		this._mainList = slotListNode.slotList;
		ForbiddenTouchEffect(this._mainList);
		Timers.inst.Add(1f, 0, timeOver);
	}

	/// <summary>
	/// Each tick checks only slot 0.
	/// </summary>
	private void timeOver(object param = null)
	{
		FuseSlotListNode slotListNode = EducationNode.educationNode.subTopBar.tradeBar.slotListNode;
		FuseSlotBtn slotBtn = slotListNode.GetSlotBtn(0);
		if (slotBtn.slotData.Status == FuseSlotStatus.Complete)
		{
			StepComplete();
		}
	}

	public override void StepComplete()
	{
		Timers.inst.Remove(timeOver);
		base.StepComplete();
	}
}
