/// <summary>
/// The player's adventure stages (table "pve": chapterId, stageId, passStageIds); pve.json lists
/// the stages of each chapter.
/// </summary>
public class PveDataHandler : DataHandler<PveDataHandler>
{
	const int IdleRewardMaxMinutes = 480;
	const int IdleRewardResourceId = 1;

	public PveData PveUserData { get; private set; } = new PveData();

	protected override void OnInit()
	{
		_tableName = "pve";
		_configRelativeURL = "pve.json";
	}

	protected override void OnLoadUserData()
	{
		PveUserData = new PveData();
		PveUserData.ChapterId = _userData.intValue("chapterId", 1);
		PveUserData.StageId = _userData.intValue("stageId", 1);
	}

	public PveData getCurrentStageData()
	{
		return PveUserData;
	}

	public System.Collections.Generic.List<int> GetChapterIds()
	{
		var ids = new System.Collections.Generic.List<int>();
		foreach (var key in _config.dictionaryValue("chapters", null).Keys)
		{
			ids.Add(ObjectConvert.toInt(key));
		}
		ids.Sort();
		return ids;
	}

	public System.Collections.Generic.List<int> GetStageIds(int chapterId)
	{
		var ids = new System.Collections.Generic.List<int>();
		foreach (var id in _config.dictionaryValue("chapters", null).dictionaryValue(chapterId.ToString(), null).listValueForKey("stages"))
		{
			ids.Add(ObjectConvert.toInt(id));
		}
		return ids;
	}

	/// <summary>
	/// The gold earned while away: for each passed stage, one a minute since the last collect, up
	/// to IdleRewardMaxMinutes.
	/// </summary>
	public void GetIdleReward()
	{
		int now = NTPManger.Instance.time;
		int lastTime = _userData.intValue("idleRewardTime", now - IdleRewardMaxMinutes * 60);
		int minutes = System.Math.Min(IdleRewardMaxMinutes, (now - lastTime) / 60);
		var gold = DataHandler<ResourceDataHandler>.Instance.GetCacheData(IdleRewardResourceId);
		long count = gold.Count + (long)minutes * _userData.listValueForKey("passStageIds").Count;
		var main = new System.Collections.Generic.Dictionary<string, object>();
		main[IdleRewardResourceId.ToString()] = count;
		var resource = new System.Collections.Generic.Dictionary<string, object>();
		resource["main"] = main;
		DataHandler<ResourceDataHandler>.Instance.SetCacheData(resource);
		SetUserData("idleRewardTime", now, true);
	}

	/// <summary>
	/// A won stage is passed; winning the current one moves the player to the next stage, and to
	/// the next chapter after its last one.
	/// </summary>
	public void PassStage(int stageId)
	{
		if (!checkStageIdIsPass(stageId))
		{
			var passIds = _userData.listValueForKey("passStageIds") ?? new System.Collections.Generic.List<object>();
			passIds.Add(stageId);
			_userData["passStageIds"] = passIds;
		}
		if (stageId == PveUserData.StageId)
		{
			foreach (var chapterId in GetChapterIds())
			{
				if (GetStageIds(chapterId).Contains(stageId + 1))
				{
					_userData["chapterId"] = chapterId;
					_userData["stageId"] = stageId + 1;
				}
			}
		}
		SaveUserData();
		OnLoadUserData();
	}

	public bool checkStageIdIsPass(int stageId)
	{
		foreach (var passId in _userData.listValueForKey("passStageIds"))
		{
			if (ObjectConvert.toInt(passId, 0) == stageId)
			{
				return true;
			}
		}
		return false;
	}
}
