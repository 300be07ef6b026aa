/*
 * Guide trigger re-checked when a GuideTouchPveStageStepNotification arrives. CheckTrigger needs
 * the education node, at least the configured number of foremen outside any team, a current PVE
 * stage equal to the configured StageId, and the bag system unlocked.
 */
using EducationUI;
public class CheckCanEatCowboyTrigger : GuideTrigger 
{
	private const string CheckCanEatCowboyTriggerKey = "CheckCanEatCowboyTrigger";
	public CheckCanEatCowboyTrigger()
	{
		GameLib.NotificationCenter.NotificationCenter.Default.Register("GuideTouchPveStageStepNotification", CheckCanEatCowboyTriggerKey, TouchPveStageEvent);
	}

	private void TouchPveStageEvent(GameLib.NotificationCenter.NotificationMessage msg)
	{
		CheckCanOperation();
	}

	protected override void ClearNotification()
	{
		GameLib.NotificationCenter.NotificationCenter.Default.RemoveRegister("GuideTouchPveStageStepNotification", CheckCanEatCowboyTriggerKey, TouchPveStageEvent);
	}

	protected override void CheckTrigger()
	{
		base.Triggered = false;
		if (EducationNode.educationNode == null)
		{
			return;
		}
		int idleCowboyCount = base.GuideConfig.Trigger.IdleCowboyCount;
		int count = DataHandler<ForemanDataHandler>.Instance.getNotInTeamForemans().Count;
		// Example: with IdleCowboyCount 3, two idle foremen stop here, while three or more go on
		// to the stage check.
		if (count < idleCowboyCount)
		{
			return;
		}
		int stageId = base.GuideConfig.Trigger.StageId;
		if (DataHandler<PveDataHandler>.Instance.getCurrentStageData().StageId != stageId)
		{
			return;
		}
		base.Triggered = DataHandler<UnlockSystemDataHandler>.Instance.isSystemUnlocked("bag", null);
	}
}
