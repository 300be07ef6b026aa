using System.Collections.Generic;
using GameHTTP;
using GameLib.NotificationCenter;

/// <summary>
/// The player's trade: orders and the ore exchange.
/// </summary>
public class TradeDataHandler : DataHandler<TradeDataHandler>
{
	public const string DataReload = "TradeDataReload";
	public const string CompleteTradeResult = "CompleteTradeResult";

	readonly Dictionary<int, TradeData> _tradeDatas = new Dictionary<int, TradeData>();

	protected override void OnInit()
	{
		_tableName = "trade";
	}

	public override void CleanCacheData()
	{
		_tradeDatas.Clear();
	}

	protected override void OnLoadUserData()
	{
		_tradeDatas.Clear();
		ReloadTrades(_userData.dictionaryValue("main", null));
	}

	/// <summary>
	/// Merges the changed trades of a server answer.
	/// </summary>
	public override void SetCacheData(object userData)
	{
		var changed = ObjectConvert.toDictionary(userData).dictionaryValue("main", null);
		if (changed.isEmpty())
		{
			return;
		}
		ReloadTrades(changed);
		var main = new Dictionary<string, object>();
		foreach (var pair in _tradeDatas)
		{
			main[pair.Key.toString()] = pair.Value.Data;
		}
		_userData["main"] = main;
		SaveUserData();
		NotificationCenter.Default.Post(DataReload, this, null);
	}

	void ReloadTrades(Dictionary<string, object> trades)
	{
		foreach (var pair in trades ?? new Dictionary<string, object>())
		{
			TradeData data;
			if (!_tradeDatas.TryGetValue(pair.Key.toInt(0), out data))
			{
				data = new TradeData();
				_tradeDatas[pair.Key.toInt(0)] = data;
			}
			data.ReloadData(ObjectConvert.toDictionary(pair.Value));
		}
	}

	/// <summary>
	/// The trades of the exchange, super trades first, then by id.
	/// </summary>
	public List<TradeData> GetTradeDatas()
	{
		var list = new List<TradeData>(_tradeDatas.Values);
		list.Sort((x, y) => x.IsSuperTrade != y.IsSuperTrade ? (x.IsSuperTrade ? -1 : 1) : x.Id.CompareTo(y.Id));
		return list;
	}

	/// <summary>
	/// The trades of the exchange that match (all when match is null), in the order of
	/// GetTradeDatas when sort is set.
	/// </summary>
	public List<TradeData> GetReadyTradeDatas(System.Predicate<TradeData> match, bool sort)
	{
		var list = sort ? GetTradeDatas() : new List<TradeData>(_tradeDatas.Values);
		return match == null ? list : list.FindAll(match);
	}

	/// <summary>
	/// Sends the trade when the player has what it asks for; else returns why not.
	/// </summary>
	public ServerErrorCode WebCompleteTrade(int tradeId)
	{
		ServerErrorCode errorCode = DataHandler<ObjectDataHandler>.Instance.CheckEnough(_tradeDatas[tradeId].Request);
		if (errorCode != ServerErrorCode.NO_ERROR)
		{
			return errorCode;
		}
		var request = WebSocketRequest.CreateRequest("Trade", "complete", WebCompleteTradeHandler);
		request.userData = _tradeDatas[tradeId].IsSuperTrade;
		request.SetParams("tradeId", tradeId);
		request.RequestStart();
		return ServerErrorCode.NO_ERROR;
	}

	void WebCompleteTradeHandler(HTTPRequest request, HTTPMessage response)
	{
		if (response.ErrorCode == ServerErrorCode.NO_ERROR)
		{
			ConfigHandler<ModuleManager>.Instance.SetObjects(response.Data.toDictionary().dictValueForKey("changeObject", null) ?? new Dictionary<string, object>());
		}
		NotificationCenter.Default.Post(CompleteTradeResult, request, response);
		if (response.ErrorCode == ServerErrorCode.NO_ERROR)
		{
			NotificationCenter.Default.Post(GuideNotification.GuideStepInTouchExchangeTradeCompleteNotification, this, null);
		}
	}

	public bool isExchangeUnlocked()
	{
		return DataHandler<UnlockSystemDataHandler>.Instance.isSystemUnlocked("exchange");
	}
}
