/*
 * Guide step that completes in StepPrepare if the battle page is already selected. Otherwise, once
 * its text finishes, it puts gestures on the battle tab button.
 */
using FairyGUI;
using DG.Tweening;
using EducationUI;
public class TouchBattleBarTabNPCDialogueStep : NPCGuideStep 
{
	private bool _canTouchEvent = false;
	public TouchBattleBarTabNPCDialogueStep()
	{
	}

	public override void StepPrepare()
	{
		this._canTouchEvent = false;
		base.StepPrepare();
		if (EducationNode.educationNode.page.selectedPage == "battle")
		{
			this.StepComplete();
		}
	}

	public override void ShowTextEndEvent()
	{
		base.ShowTextEndEvent();
		EduTabButton battleTabBtn = EducationNode.educationNode.battleTabBtn;
		SetGestures(battleTabBtn, battleTabBtn, null);
	}

	public override bool CanTouchEvent()
	{
		return this._canTouchEvent;
	}
}
