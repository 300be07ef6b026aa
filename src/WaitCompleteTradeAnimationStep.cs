/*
 * Guide step that completes straight away unless ExtraData sets triggerByCompleteTrade to true; a
 * missing key counts as false.
 */
using FairyGUI;
using DG.Tweening;
using EducationUI;
public class WaitCompleteTradeAnimationStep : NPCGuideStep 
{
	public WaitCompleteTradeAnimationStep()
	{
	}

	public override void StepPrepare()
	{
		base.StepPrepare();
		if (!DictionaryConvert.boolValue<string, object>(base.GuideConfig.ExtraData, "triggerByCompleteTrade", false))
		{
			base.StepComplete();
		}
	}
}
