using System.Collections.Generic;

/// <summary>
/// A shop product: what it costs (CostId) and, for gold packs, the reward whose first count is
/// the gold it gives (LevelRewardId, 0 for none).
/// </summary>
public class ShopProductConfig
{
	public int CostId { get; private set; }
	public int LevelRewardId { get; private set; }

	/// <summary>
	/// Whether the player has what the product costs.
	/// </summary>
	public ServerErrorCode CheckResourceEnough
	{
		get { return ConfigHandler<ObjectDataHandler>.Instance.CheckEnough(ConfigHandler<CostDataHandler>.Instance.GetCostRepeatField(CostId)); }
	}

	public void ReloadConfig(Dictionary<string, object> config)
	{
		CostId = config.intValue("costId", 0);
		LevelRewardId = config.intValue("levelRewardId", 0);
	}
}
