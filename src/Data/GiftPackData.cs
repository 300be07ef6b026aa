using System.Collections.Generic;

/// <summary>
/// The player's record of one gift pack (Data, as the server gives it): how often it was bought,
/// when a timed pack started (EffectTime) and the server's mark of its last refresh (RefreshTime).
/// </summary>
public class GiftPackData
{
	public Dictionary<string, object> Data { get; private set; } = new Dictionary<string, object>();

	public int Id { get; private set; }
	public int BuyCount { get; private set; }
	public int EffectTime { get; private set; }
	public int RefreshTime { get; private set; }

	public GiftPackConfig Config
	{
		get { return GiftPackDataHandler.Instance.GetCacheConfig(Id); }
	}

	public int UnlockLevel
	{
		get { return Config.UnlockLevel; }
	}

	/// <summary>
	/// Seconds left of a started timed pack; 0 when it has not started or is over.
	/// </summary>
	public int RemainTime
	{
		get
		{
			if (EffectTime <= 0)
			{
				return 0;
			}
			return System.Math.Max(0, EffectTime + Config.EffectTime - NTPManger.Instance.time);
		}
	}

	public void ReloadData(Dictionary<string, object> data)
	{
		Data.addEntriesFromDictionary(data);
		Id = Data.intValue("id", Id);
		BuyCount = Data.intValue("buyCount", 0);
		EffectTime = Data.intValue("effectTime", 0);
		RefreshTime = Data.intValue("refreshTime", 0);
	}
}
