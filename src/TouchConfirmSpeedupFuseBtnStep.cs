using System.Collections.Generic;
using FairyGUI;
using DG.Tweening;
using EducationUI;
public class TouchConfirmSpeedupFuseBtnStep : NPCGuideStep 
{
	public TouchConfirmSpeedupFuseBtnStep()
	{
	}

	public override void ClearGuideData()
	{
		// Removes the poll timer so it cannot fire after the guide data is cleared.
		Timers.inst.Remove(timeOver);
		base.ClearGuideData();
	}

	public override void StepProcess()
	{
		base.StepProcess();
		SpendConfirmWindow spendConfirmWindow = GetTopWindow() as SpendConfirmWindow;
		// If no spend confirm window is on top, there is nothing to press, so the step completes.
		if (ObjectConvert.isNull(spendConfirmWindow))
		{
			StepComplete();
			return;
		}
		GObject sureBtn = spendConfirmWindow.mainNode.sureBtn;
		SetGestures(sureBtn, sureBtn, null);
		// Polls every second, and checks once right away so a slot that is already Complete does not
		// wait a second; completing removes the timer.
		Timers.inst.Add(1f, 0, timeOver);
		timeOver(null);
	}

	private void timeOver(object param = null)
	{
		// The timer can fire after the step has ended.
		if (_isDestroyed)
		{
			return;
		}
		FuseSlotListNode slotListNode = EducationNode.educationNode.subTopBar.tradeBar.slotListNode;
		FuseSlotBtn slotBtn = slotListNode.GetSlotBtn(0);
		if (slotBtn.slotData.Status == FuseSlotStatus.Complete)
		{
			StepComplete();
		}
	}

	public override void StepComplete()
	{
		// Closes the confirm window if it is still on top. Every completion path goes through
		// here, including the timer.
		SpendConfirmWindow spendConfirmWindow = GetTopWindow() as SpendConfirmWindow;
		if (!ObjectConvert.isNull(spendConfirmWindow))
		{
			spendConfirmWindow.CloseBtnEvent();
		}
		Timers.inst.Remove(timeOver);
		base.StepComplete();
	}
}
