using System.Collections.Generic;
using System.Linq;

/// <summary>
/// The player's foremen (table "foreman"), each working in a mine or free (mantoId 0).
/// </summary>
public class ForemanDataHandler : DataHandler<ForemanDataHandler>
{
	/// <summary>
	/// Seconds the skill rests after use; the ore a use digs; the diamonds that end the rest at once.
	/// </summary>
	public const int SkillCooldownTime = 60;
	public const int SkillOreCount = 10;
	public const int SkillRefreshCost = 10;

	readonly List<ForemanData> _foremans = new List<ForemanData>();

	protected override void OnInit()
	{
		_tableName = "foreman";
	}

	public override void CleanCacheData()
	{
		_foremans.Clear();
	}

	protected override void OnLoadUserData()
	{
		_foremans.Clear();
		foreach (var pair in _userData.dictionaryValue("main", null) ?? new Dictionary<string, object>())
		{
			var data = new ForemanData();
			data.ReloadData(ObjectConvert.toDictionary(pair.Value));
			_foremans.Add(data);
		}
	}

	public ForemanData GetForemanByMantoId(int mantoId)
	{
		return _foremans.Find(f => f.mantoId == mantoId);
	}

	/// <summary>
	/// The foremen that work in no mine.
	/// </summary>
	public List<ForemanData> GetFreeForemans()
	{
		return GetForemanList(f => f.mantoId == 0);
	}

	public List<ForemanData> GetForemanList(System.Predicate<ForemanData> match)
	{
		return _foremans.FindAll(match);
	}

	/// <summary>
	/// Sends the foreman to work in the mine; a foreman who worked there before becomes free.
	/// </summary>
	public void AssignForeman(int foremanId, int mantoId)
	{
		var foreman = _foremans.Find(f => f.id == foremanId);
		if (foreman == null)
		{
			return;
		}
		var before = GetForemanByMantoId(mantoId);
		if (before != null)
		{
			before.mantoId = 0;
		}
		foreman.mantoId = mantoId;
		SaveForemans();
	}

	/// <summary>
	/// A new foreman of the first grade joins, free.
	/// </summary>
	public ForemanData HireForeman()
	{
		var foreman = new ForemanData();
		foreman.ReloadData(new Dictionary<string, object> { { "id", _foremans.Count == 0 ? 1 : _foremans.Max(f => f.id) + 1 } });
		_foremans.Add(foreman);
		SaveForemans();
		return foreman;
	}

	public void ImproveForeman(int foremanId)
	{
		var foreman = _foremans.Find(f => f.id == foremanId);
		if (foreman != null)
		{
			foreman.level++;
			SaveForemans();
		}
	}

	/// <summary>
	/// The foremen working in mines, by mine.
	/// </summary>
	public List<ForemanData> getInMantoForemansSort()
	{
		var list = GetForemanList(f => f.mantoId != 0);
		list.Sort((a, b) => a.mantoId.CompareTo(b.mantoId));
		return list;
	}

	/// <summary>
	/// The foods (id to count) that take the foreman to the next level, or null at the max level or
	/// when the player's food is not enough.
	/// </summary>
	public Dictionary<string, int> getCanUpgradeLevelEatFoodDict(int foremanId)
	{
		var foreman = _foremans.Find(f => f.id == foremanId);
		if (foreman == null || foreman.IsMaxLevel)
		{
			return null;
		}
		var foodHandler = DataHandler<FoodDataHandler>.Instance;
		return foodHandler.GetEatFoodDict(foodHandler.GetLevelUpExp(foreman.level));
	}

	/// <summary>
	/// The first foreman working in a mine who has the food for the next level, or null.
	/// </summary>
	public ForemanData getInMantoCanUpgradeForeman()
	{
		return getInMantoForemansSort().Find(f => getCanUpgradeLevelEatFoodDict(f.id) != null);
	}

	/// <summary>
	/// The idle foremen: those working in no mine.
	/// </summary>
	public List<ForemanData> getNotInTeamForemans()
	{
		return GetFreeForemans();
	}

	/// <summary>
	/// The foreman eats another: the eaten one leaves, the eater gains a star.
	/// </summary>
	public void EatForeman(int foremanId, int eatenId)
	{
		var foreman = _foremans.Find(f => f.id == foremanId);
		if (foreman == null || _foremans.RemoveAll(f => f.id == eatenId && f.id != foremanId) == 0)
		{
			return;
		}
		foreman.grade++;
		SaveForemans();
	}

	/// <summary>
	/// The seconds left before the foreman's skill can be used again, 0 when it can.
	/// </summary>
	public int GetSkillCooldown(ForemanData foreman)
	{
		int left = foreman.skillTime + SkillCooldownTime - NTPManger.Instance.time;
		return foreman.skillTime == 0 || left < 0 ? 0 : left;
	}

	/// <summary>
	/// The first foreman working in a mine whose skill is resting, or null.
	/// </summary>
	public ForemanData GetCooldownForemanInManto()
	{
		return getInMantoForemansSort().Find(f => GetSkillCooldown(f) > 0);
	}

	/// <summary>
	/// The foreman's skill: his mine digs SkillOreCount ore at once, then the skill rests. False
	/// while it rests.
	/// </summary>
	public bool UseSkill(int foremanId)
	{
		var foreman = _foremans.Find(f => f.id == foremanId);
		if (foreman == null || foreman.mantoId == 0 || GetSkillCooldown(foreman) > 0)
		{
			return false;
		}
		for (int i = 0; i < SkillOreCount; i++)
		{
			DataHandler<MantoDataHandler>.Instance.ProduceOre(foreman.mantoId);
		}
		foreman.skillTime = NTPManger.Instance.time;
		SaveForemans();
		return true;
	}

	/// <summary>
	/// Ends the rest of the foreman's skill for SkillRefreshCost diamonds.
	/// </summary>
	public ServerErrorCode RefreshSkill(int foremanId)
	{
		var foreman = _foremans.Find(f => f.id == foremanId);
		if (foreman == null || GetSkillCooldown(foreman) == 0)
		{
			return ServerErrorCode.OBJECT_NOT_ENOUGH;
		}
		var cost = new ObjectKeyCount("diamond", SkillRefreshCost);
		var code = DataHandler<ObjectDataHandler>.Instance.Spend(new[] { cost });
		if (code != ServerErrorCode.NO_ERROR)
		{
			return code;
		}
		foreman.skillTime = 0;
		SaveForemans();
		return ServerErrorCode.NO_ERROR;
	}

	void SaveForemans()
	{
		var main = new Dictionary<string, object>();
		foreach (var data in _foremans)
		{
			main[data.id.ToString()] = data.ToDictionary();
		}
		SetUserData("main", main, true);
	}
}
