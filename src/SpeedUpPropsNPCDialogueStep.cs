/*
 * Dialogue step whose StepPrepare scrolls the chest progress node's props list back to x 0 and
 * records it as the main list. StepProcess then puts gestures on the fast speed-up props button
 * for the configured TargetId, if one is found, and blocks touch effects on that list.
 */
using FairyGUI;
using DG.Tweening;
using EducationUI;
public class SpeedUpPropsNPCDialogueStep : NPCDialogueStep 
{
	public SpeedUpPropsNPCDialogueStep()
	{
	}

	public override void StepPrepare()
	{
		base.StepPrepare();
		EducationUI.ChestProgressNode progressNode = EducationNode.educationNode.tradeNode.GetProgressNode();
		this._mainList = progressNode.propsNode.propsList;
		progressNode.propsNode.propsList.scrollPane.SetPosX(0f, false);
	}

	public override void StepProcess()
	{
		base.StepProcess();
		FastSpeedUpPropsBtn fastSpeedUpPropsBtn = EducationNode.educationNode.tradeNode.GetFastSpeedUpPropsBtn(base.GuideConfig.Trigger.TargetId);
		if (!ObjectConvert.isNull(fastSpeedUpPropsBtn))
		{
			SetGestures(fastSpeedUpPropsBtn.guideTouch, fastSpeedUpPropsBtn, null);
		}
		ForbiddenTouchEffect(this._mainList);
	}

	public override bool CanTouchEvent()
	{
		return false;
	}
}
