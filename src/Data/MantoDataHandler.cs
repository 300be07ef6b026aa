using System.Collections.Generic;

/// <summary>
/// The player's mines (table "manto"): each configured mine (manto.json) with the server's data
/// over its defaults.
/// </summary>
public class MantoDataHandler : DataHandler<MantoDataHandler>
{
	readonly Dictionary<int, MantoData> _mantoDatas = new Dictionary<int, MantoData>();

	protected override void OnInit()
	{
		_configRelativeURL = "manto.json";
		_tableName = "manto";
	}

	public override void CleanCacheData()
	{
		_mantoDatas.Clear();
	}

	protected override void OnLoadUserData()
	{
		_mantoDatas.Clear();
		foreach (var pair in _config.dictionaryValue("config", null) ?? new Dictionary<string, object>())
		{
			var data = new MantoData();
			data.ReloadData(ObjectConvert.toDictionary(pair.Value));
			_mantoDatas[data.id] = data;
		}
		foreach (var pair in _userData.dictionaryValue("main", null) ?? new Dictionary<string, object>())
		{
			var data = GetCacheData(ObjectConvert.toInt(pair.Key, 0));
			if (data != null)
			{
				data.ReloadData(ObjectConvert.toDictionary(pair.Value));
			}
		}
	}

	public MantoData GetCacheData(int mantoId)
	{
		return _mantoDatas.objectValue(mantoId, null);
	}

	/// <summary>
	/// The working mines, by id.
	/// </summary>
	public List<MantoData> ActivatedMantoDatas
	{
		get
		{
			var result = new List<MantoData>();
			foreach (var data in _mantoDatas.Values)
			{
				if (data.Status == MantoStatus.Activate)
				{
					result.Add(data);
				}
			}
			result.Sort((a, b) => a.id.CompareTo(b.id));
			return result;
		}
	}

	/// <summary>
	/// The next mine to open: the locked one of lowest id, or null.
	/// </summary>
	public MantoData GetLockedMantoData()
	{
		return FindFirst(MantoStatus.Locked);
	}

	/// <summary>
	/// A mine paid for whose TNT has not been set off yet, or null.
	/// </summary>
	public MantoData GetUnlockedMantoData()
	{
		return FindFirst(MantoStatus.Unlocked);
	}

	/// <summary>
	/// The working mine of lowest id without a foreman, or null.
	/// </summary>
	public MantoData getFreeManto()
	{
		return ActivatedMantoDatas.Find(m => DataHandler<ForemanDataHandler>.Instance.GetForemanByMantoId(m.id) == null);
	}

	MantoData FindFirst(MantoStatus status)
	{
		MantoData result = null;
		foreach (var data in _mantoDatas.Values)
		{
			if (data.Status == status && (result == null || data.id < result.id))
			{
				result = data;
			}
		}
		return result;
	}

	/// <summary>
	/// Pays the first cost of a locked mine that the player's level allows; the mine is then
	/// unlocked and waits for its TNT.
	/// </summary>
	public ServerErrorCode UnlockManto(int mantoId)
	{
		var data = GetCacheData(mantoId);
		if (data == null || data.Status != MantoStatus.Locked || !data.canUnlockByUserLevel)
		{
			return ServerErrorCode.OBJECT_NOT_ENOUGH;
		}
		var cost = ConfigHandler<CostDataHandler>.Instance.GetFirstCost(data.unlockCostId);
		var code = DataHandler<ObjectDataHandler>.Instance.Spend(new[] { cost });
		if (code != ServerErrorCode.NO_ERROR)
		{
			return code;
		}
		SaveStatus(data, MantoStatus.Unlocked);
		return ServerErrorCode.NO_ERROR;
	}

	/// <summary>
	/// The TNT of an unlocked mine goes off: the mine starts working.
	/// </summary>
	public void ActivateManto(int mantoId)
	{
		var data = GetCacheData(mantoId);
		if (data != null && data.Status == MantoStatus.Unlocked)
		{
			SaveStatus(data, MantoStatus.Activate);
		}
	}

	/// <summary>
	/// A working mine digs one ore more.
	/// </summary>
	public void ProduceOre(int mantoId)
	{
		var data = GetCacheData(mantoId);
		if (data != null && data.Status == MantoStatus.Activate)
		{
			foreach (var line in data.displayProductLineDatas)
			{
				line.ProductCount++;
			}
			GameLib.NotificationCenter.NotificationCenter.Default.Post(GuideNotification.GuideStepInMantoProduceOreNotification, this, mantoId);
		}
	}

	/// <summary>
	/// Moves the dug ore of the mine into the player's objects; posts MantoCollectResult with the
	/// mine's id when there was some.
	/// </summary>
	public long CollectOre(int mantoId)
	{
		var data = GetCacheData(mantoId);
		long total = 0;
		if (data == null)
		{
			return total;
		}
		var main = new Dictionary<string, object>();
		foreach (var line in data.displayProductLineDatas)
		{
			if (line.ProductCount > 0)
			{
				main[line.Key] = ConfigHandler<ObjectDataHandler>.Instance.GetCount(line.Key) + line.ProductCount;
				total += line.ProductCount;
				line.ProductCount = 0;
			}
		}
		if (total > 0)
		{
			DataHandler<ObjectDataHandler>.Instance.SetCacheData(new Dictionary<string, object> { { "main", main } });
			GameLib.NotificationCenter.NotificationCenter.Default.Post("MantoCollectResult", this, mantoId);
		}
		return total;
	}

	void SaveStatus(MantoData data, MantoStatus status)
	{
		data.Status = status;
		var main = _userData.dictionaryValue("main", null);
		if (main == null)
		{
			main = new Dictionary<string, object>();
		}
		main[data.id.ToString()] = new Dictionary<string, object> { { "id", data.id }, { "status", (int)status } };
		SetUserData("main", main, true);
	}
}
