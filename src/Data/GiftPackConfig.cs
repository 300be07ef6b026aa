using System.Collections.Generic;

/// <summary>
/// A gift pack of giftPack.json. Times are server seconds: StartTime and EndTime bound an event
/// pack, EffectTime is how long a timed pack lasts once started (0 for none), RefreshTime the
/// period of a pack that comes back (0 for none).
/// </summary>
public class GiftPackConfig
{
	public int Id { get; private set; }
	public string Type { get; private set; }
	public int ProductId { get; private set; }
	public int BuyLimit { get; private set; }
	public int Order { get; private set; }
	public int StartTime { get; private set; }
	public int EndTime { get; private set; }
	public int EffectTime { get; private set; }
	public int RefreshTime { get; private set; }
	public int UnlockLevel { get; private set; }

	public ShopProductConfig ProductData
	{
		get { return ShopDataHandler.Instance.GetConfigData(ProductId); }
	}

	public void ReloadConfig(Dictionary<string, object> config)
	{
		Id = config.intValue("id", 0);
		Type = config.stringValue("type", string.Empty);
		ProductId = config.intValue("productId", 0);
		BuyLimit = config.intValue("buyLimit", 0);
		Order = config.intValue("order", 0);
		StartTime = config.intValue("startTime", 0);
		EndTime = config.intValue("endTime", 0);
		EffectTime = config.intValue("effectTime", 0);
		RefreshTime = config.intValue("refreshTime", 0);
		UnlockLevel = config.intValue("unlockLevel", 0);
	}
}
