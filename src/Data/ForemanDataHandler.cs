using System.Collections.Generic;

/// <summary>
/// The player's foremen (table "foreman"), each working in a mine or free (mantoId 0).
/// </summary>
public class ForemanDataHandler : DataHandler<ForemanDataHandler>
{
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
}
