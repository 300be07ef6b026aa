public partial class RewardConfig
{
	/// <summary>
	/// The first reward of the list, or null when the list is empty.
	/// </summary>
	public ObjectKeyCount FirstReward
	{
		get { return Rewards.Count > 0 ? Rewards[0] : null; }
	}
}
