using System.Collections.Generic;

/// <summary>
/// The player's progress on one guide: how often it was triggered and completed.
/// </summary>
public class GuideData
{
	public GuideConfig GuideConfig;
	public int TriggerCount;
	public int CompleteCount;
	public bool Complete;

	public void ReloadData(Dictionary<string, object> data)
	{
		TriggerCount = data.intValue("triggerCount", 0);
		CompleteCount = data.intValue("completeCount", 0);
		Complete = data.boolValue("complete", false);
	}

	public void UpdateGuideConfig(GuideConfig config)
	{
		GuideConfig = config;
		config.GuideData = this;
	}
}
