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
}
