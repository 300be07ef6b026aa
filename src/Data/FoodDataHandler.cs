using System.Collections.Generic;

/// <summary>
/// Cowboy foods: kinds from food.json ({"config": {id: {"exp"}}}), the player's counts from the
/// table "food" ({"main": {id: count}}).
/// </summary>
public class FoodDataHandler : DataHandler<FoodDataHandler>
{
	readonly List<FoodData> _foodDatas = new List<FoodData>();

	protected override void OnInit()
	{
		_configRelativeURL = "food.json";
		_tableName = "food";
	}

	protected override void OnLoadConfig(UnityEngine.TextAsset textAsset)
	{
		base.OnLoadConfig(textAsset);
		_foodDatas.Clear();
		foreach (var pair in _config.dictionaryValue("config", new Dictionary<string, object>()))
		{
			var data = new FoodData();
			data.Id = ObjectConvert.toInt(pair.Key);
			data.Exp = ObjectConvert.toDictionary(pair.Value).intValue("exp", 0);
			_foodDatas.Add(data);
		}
		_foodDatas.Sort((a, b) => a.Id.CompareTo(b.Id));
	}

	public override void CleanCacheData()
	{
		foreach (var data in _foodDatas)
		{
			data.Count = 0;
		}
	}

	protected override void OnLoadUserData()
	{
		CleanCacheData();
		var main = _userData.dictionaryValue("main", new Dictionary<string, object>());
		foreach (var data in _foodDatas)
		{
			data.Count = main.intValue(data.Id.ToString(), 0);
		}
	}

	public List<FoodData> GetFoodDatas(System.Predicate<FoodData> match)
	{
		return _foodDatas.FindAll(match);
	}

	/// <summary>
	/// The experience a cowboy of the level needs for the next (food.json "levelUpExp", from level
	/// 1); 0 at the max level.
	/// </summary>
	public int GetLevelUpExp(int level)
	{
		var levelUpExp = _config.listValueForKey("levelUpExp");
		return level >= 1 && levelUpExp != null && level <= levelUpExp.Count ? ObjectConvert.toInt(levelUpExp[level - 1]) : 0;
	}

	/// <summary>
	/// The foods (id to count), the cheapest kinds first, that give at least exp; null when all the
	/// player's food gives less.
	/// </summary>
	public Dictionary<string, int> GetEatFoodDict(int exp)
	{
		var dict = new Dictionary<string, int>();
		foreach (var data in _foodDatas)
		{
			if (exp <= 0)
			{
				break;
			}
			if (data.Count <= 0 || data.Exp <= 0)
			{
				continue;
			}
			int count = System.Math.Min(data.Count, (exp + data.Exp - 1) / data.Exp);
			dict[data.Id.ToString()] = count;
			exp -= count * data.Exp;
		}
		return exp > 0 ? null : dict;
	}


	/// <summary>
	/// Uses count of the food and saves the table.
	/// </summary>
	public void ConsumeFood(int foodId, int count)
	{
		var data = _foodDatas.Find(f => f.Id == foodId);
		data.Count -= count;
		var main = _userData.dictionaryValue("main", new Dictionary<string, object>());
		main[foodId.ToString()] = data.Count;
		SetUserData("main", main, true);
	}
}
