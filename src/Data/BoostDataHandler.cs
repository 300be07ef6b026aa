using GameLib.NotificationCenter;

/// <summary>
/// When to offer the player a boost: boost.json gives, for each occasion (such as
/// "BoostUsageDollarCount", a spending of dollars), after how many of them the offer shows; the
/// table "boost" counts the occasions since the last offer.
/// </summary>
public class BoostDataHandler : DataHandler<BoostDataHandler>
{
	protected override void OnInit()
	{
		_configRelativeURL = "boost.json";
		_tableName = "boost";
	}

	/// <summary>
	/// Counts one occasion of the key; at its configured number the count starts again and
	/// BoostShowNotification is posted with the key.
	/// </summary>
	public void checkShow(string key)
	{
		int showCount = _config.dictionaryValue("showCount", null).intValue(key, 0);
		if (showCount <= 0)
		{
			return;
		}
		int count = _userData.intValue(key, 0) + 1;
		bool show = count >= showCount;
		SetUserData(key, show ? 0 : count, true);
		if (show)
		{
			NotificationCenter.Default.Post("BoostShowNotification", this, key);
		}
	}
}
