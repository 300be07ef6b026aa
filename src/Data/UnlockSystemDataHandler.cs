/// <summary>
/// The game systems the player has opened (table "unlockSystem"): a system name with true, or
/// with the keys of its opened parts (for example a gift pack id) set to true.
/// </summary>
public class UnlockSystemDataHandler : DataHandler<UnlockSystemDataHandler>
{
	protected override void OnInit()
	{
		_tableName = "unlockSystem";
	}

	public bool isSystemUnlocked(string system, string key = null)
	{
		if (key == null)
		{
			return _userData.boolValue(system, false);
		}
		var parts = _userData.dictionaryValue(system, null);
		return parts != null && parts.boolValue(key, false);
	}
}
