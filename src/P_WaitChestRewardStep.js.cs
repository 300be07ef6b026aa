/// <summary>
/// Guide step that adds nothing to the NPCGuideStep base behaviour.
/// </summary>
public class WaitChestRewardStep : NPCGuideStep
{

}
