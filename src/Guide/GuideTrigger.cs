/// <summary>
/// Base of the guide triggers: a subclass registers for what it watches, and on each event calls
/// CheckCanOperation; CheckTrigger sets Triggered, and a triggered guide starts.
/// </summary>
public abstract class GuideTrigger
{
	public GuideConfig GuideConfig;
	public bool Triggered;

	protected abstract void CheckTrigger();

	protected abstract void ClearNotification();

	public void Clear()
	{
		ClearNotification();
		GuideConfig = null;
		Triggered = false;
	}

	/// <summary>
	/// Checks while the player has control on the main screen and the guide may still run.
	/// </summary>
	protected void CheckCanOperation()
	{
		if (EducationUI.EducationNode.educationNode == null || !GlobalController.Instance.IsEduScene())
		{
			return;
		}
		CheckBattleCanOperation();
	}

	/// <summary>
	/// The same check in battle, where the main screen is not in front.
	/// </summary>
	protected void CheckBattleCanOperation()
	{
		if (GuideConfig == null || GuideConfig.GuideData == null || GuideConfig.GuideData.Complete)
		{
			return;
		}
		var handler = DataHandler<GuideDataHandler>.Instance;
		if (handler.IsGuiding || GlobalController.Instance.controlType != GlobalControlType.User)
		{
			return;
		}
		if (GuideConfig.Trigger.Limit > 0 && GuideConfig.GuideData.TriggerCount >= GuideConfig.Trigger.Limit)
		{
			return;
		}
		CheckTrigger();
		if (Triggered)
		{
			handler.CheckGuideTrigger(GuideConfig.GuideData);
		}
	}
}
