using System.Collections.Generic;
using GameLib.NotificationCenter;

/// <summary>
/// The ores of the game (ore.json: each ore's object key); the player's counts are objects. Each
/// change of the counts, and each return to the main screen, posts
/// GuideStepUnlockTradeTabNotification for the trade unlock guide.
/// </summary>
public class OreDataHandler : DataHandler<OreDataHandler>
{
	protected override void OnInit()
	{
		_configRelativeURL = "ore.json";
		NotificationCenter.Default.Register("ObjectDataReload", this, OreDataReload);
		NotificationCenter.Default.Register(GuideNotification.BackHomeGuideCheckNotification, this, OreDataReload);
	}

	void OreDataReload(NotificationMessage msg)
	{
		NotificationCenter.Default.Post(GuideNotification.GuideStepUnlockTradeTabNotification, this, null);
	}

	/// <summary>
	/// The count of all the player's ores together.
	/// </summary>
	public long GetDisplayTotalCount()
	{
		long total = 0;
		foreach (var pair in _config.dictionaryValue("config", null) ?? new Dictionary<string, object>())
		{
			total += DataHandler<ObjectDataHandler>.Instance.GetCount(ObjectConvert.toDictionary(pair.Value).stringValue("key", null));
		}
		return total;
	}
}
