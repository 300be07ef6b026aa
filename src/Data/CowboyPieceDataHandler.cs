using System.Collections.Generic;
using GameLib.NotificationCenter;

/// <summary>
/// Cowboy pieces: what makes a cowboy from cowboyPiece.json ({"config": {id: {"needCount",
/// "needGold"}}}), the player's counts from the table "cowboyPiece" ({"main": {id: count}}).
/// </summary>
public class CowboyPieceDataHandler : DataHandler<CowboyPieceDataHandler>
{
	public const string CowboyPieceDataReload = "CowboyPieceDataReload";

	readonly Dictionary<int, CowboyPieceData> _pieceDatas = new Dictionary<int, CowboyPieceData>();

	protected override void OnInit()
	{
		_configRelativeURL = "cowboyPiece.json";
		_tableName = "cowboyPiece";
	}

	protected override void OnLoadConfig(UnityEngine.TextAsset textAsset)
	{
		base.OnLoadConfig(textAsset);
		_pieceDatas.Clear();
		foreach (var pair in _config.dictionaryValue("config", new Dictionary<string, object>()))
		{
			var config = ObjectConvert.toDictionary(pair.Value);
			var data = new CowboyPieceData();
			data.Id = ObjectConvert.toInt(pair.Key);
			data.NeedCount = config.intValue("needCount", 0);
			data.NeedGold = config.intValue("needGold", 0);
			_pieceDatas[data.Id] = data;
		}
	}

	public override void CleanCacheData()
	{
		foreach (var data in _pieceDatas.Values)
		{
			data.Count = 0;
		}
	}

	protected override void OnLoadUserData()
	{
		CleanCacheData();
		foreach (var pair in _userData.dictionaryValue("main", new Dictionary<string, object>()))
		{
			CowboyPieceData data;
			if (_pieceDatas.TryGetValue(ObjectConvert.toInt(pair.Key), out data))
			{
				data.Count = ObjectConvert.toInt(pair.Value);
			}
		}
	}

	public CowboyPieceData GetCacheData(int pieceId)
	{
		return _pieceDatas.objectValue(pieceId, null);
	}

	/// <summary>
	/// The pieces of the config, by id.
	/// </summary>
	public List<CowboyPieceData> getCowboyPieceDatas()
	{
		var list = new List<CowboyPieceData>(_pieceDatas.Values);
		list.Sort((a, b) => a.Id.CompareTo(b.Id));
		return list;
	}

	public void AddPiece(int pieceId, int count)
	{
		var data = GetCacheData(pieceId);
		if (data == null)
		{
			return;
		}
		data.Count += count;
		SavePiece(data);
	}

	/// <summary>
	/// Makes the cowboy of the pieces: pays the pieces and the gold; the cowboy joins as a new
	/// foreman. Returns the foreman, or null when pieces or gold are short.
	/// </summary>
	public ForemanData Compose(int pieceId)
	{
		var data = GetCacheData(pieceId);
		var gold = new ObjectKeyCount(DataHandler<ResourceDataHandler>.Instance.GetCacheData(ResourceId.BaseCoin).Key, data == null ? 0 : data.NeedGold);
		if (data == null || !data.CanCompose || DataHandler<ObjectDataHandler>.Instance.CheckEnough(gold) != ServerErrorCode.NO_ERROR)
		{
			return null;
		}
		data.Count -= data.NeedCount;
		SavePiece(data);
		DataHandler<ObjectDataHandler>.Instance.AddCount(gold.Key, -gold.Count);
		return DataHandler<ForemanDataHandler>.Instance.HireForeman();
	}

	void SavePiece(CowboyPieceData data)
	{
		var main = _userData.dictionaryValue("main", new Dictionary<string, object>());
		main[data.Id.ToString()] = data.Count;
		SetUserData("main", main, true);
		NotificationCenter.Default.Post(CowboyPieceDataReload, this, null);
	}
}
