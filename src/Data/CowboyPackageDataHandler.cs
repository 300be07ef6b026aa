using System.Collections.Generic;

/// <summary>
/// The cowboy card packs: kinds from cowboyPackage.json ({"config": {id: {"type", "pieces"}}}), the
/// player's counts from the table "cowboyPackage" ({"main": {id: count}}). Opening one gives its
/// pieces.
/// </summary>
public class CowboyPackageDataHandler : DataHandler<CowboyPackageDataHandler>
{
	readonly Dictionary<int, CowboyPackageData> _packageDatas = new Dictionary<int, CowboyPackageData>();

	protected override void OnInit()
	{
		_configRelativeURL = "cowboyPackage.json";
		_tableName = "cowboyPackage";
	}

	protected override void OnLoadConfig(UnityEngine.TextAsset textAsset)
	{
		base.OnLoadConfig(textAsset);
		_packageDatas.Clear();
		foreach (var pair in _config.dictionaryValue("config", new Dictionary<string, object>()))
		{
			var config = ObjectConvert.toDictionary(pair.Value);
			var data = new CowboyPackageData();
			data.Id = ObjectConvert.toInt(pair.Key);
			data.Type = config.stringValue("type", string.Empty);
			data.Pieces = config.dictionaryValue("pieces", new Dictionary<string, object>());
			_packageDatas[data.Id] = data;
		}
	}

	public override void CleanCacheData()
	{
		foreach (var data in _packageDatas.Values)
		{
			data.Count = 0;
		}
	}

	protected override void OnLoadUserData()
	{
		CleanCacheData();
		foreach (var pair in _userData.dictionaryValue("main", new Dictionary<string, object>()))
		{
			var data = GetCacheData(ObjectConvert.toInt(pair.Key));
			data.Count = ObjectConvert.toInt(pair.Value);
		}
	}

	/// <summary>
	/// The pack of that id; one the config does not know counts 0.
	/// </summary>
	public CowboyPackageData GetCacheData(int packageId)
	{
		CowboyPackageData data;
		if (!_packageDatas.TryGetValue(packageId, out data))
		{
			data = new CowboyPackageData { Id = packageId, Type = string.Empty, Pieces = new Dictionary<string, object>() };
			_packageDatas[packageId] = data;
		}
		return data;
	}

	public List<CowboyPackageData> GetPackageDatas()
	{
		var list = new List<CowboyPackageData>(_packageDatas.Values);
		list.Sort((a, b) => a.Id.CompareTo(b.Id));
		return list;
	}

	/// <summary>
	/// Opens one pack: its pieces go to the player. False when the player holds none.
	/// </summary>
	public bool OpenPackage(int packageId)
	{
		var data = GetCacheData(packageId);
		if (data.Count <= 0)
		{
			return false;
		}
		data.Count--;
		var main = _userData.dictionaryValue("main", new Dictionary<string, object>());
		main[packageId.ToString()] = data.Count;
		SetUserData("main", main, true);
		foreach (var pair in data.Pieces)
		{
			DataHandler<CowboyPieceDataHandler>.Instance.AddPiece(ObjectConvert.toInt(pair.Key), ObjectConvert.toInt(pair.Value));
		}
		return true;
	}
}
