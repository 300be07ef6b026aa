using System.Collections.Generic;

/// <summary>
/// Today's quests of the player (table "dailyQuests": {"main": {id: {"id", "key", "count",
/// "progress"}}}).
/// </summary>
public class DailyQuestsDataHandler : DataHandler<DailyQuestsDataHandler>
{
	protected override void OnInit()
	{
		_tableName = "dailyQuests";
	}

	public List<Dictionary<string, object>> GetQuests()
	{
		var quests = new List<Dictionary<string, object>>();
		foreach (var pair in _userData.dictionaryValue("main", null) ?? new Dictionary<string, object>())
		{
			quests.Add(ObjectConvert.toDictionary(pair.Value));
		}
		quests.Sort((a, b) => a.intValue("id", 0).CompareTo(b.intValue("id", 0)));
		return quests;
	}
}
