using System.Collections.Generic;

/// <summary>
/// One trade of the ore exchange (an entry of the table "trade"): the ore it asks for and what it
/// gives; a super trade has an end time.
/// </summary>
public class TradeData
{
	public Dictionary<string, object> Data { get; private set; } = new Dictionary<string, object>();

	public int Id
	{
		get { return Data.intValue("id", 0); }
	}

	public ObjectKeyCount Request
	{
		get { return new ObjectKeyCount(Data.stringValue("requestKey", null), Data.intValue("requestCount", 0)); }
	}

	public ObjectKeyCount Reward
	{
		get { return new ObjectKeyCount(Data.stringValue("rewardKey", null), Data.intValue("rewardCount", 0)); }
	}

	public List<ObjectKeyCount> RequestList
	{
		get { return new List<ObjectKeyCount> { Request }; }
	}

	/// <summary>
	/// Whether the server still takes the trade (its "canComplete", yes when absent).
	/// </summary>
	public Bool CanCompelte
	{
		get { return (Bool)Data.intValue("canComplete", (int)Bool.TRUE); }
	}

	public bool IsSuperTrade
	{
		get { return Data.intValue("superTradeEndTime", 0) > NTPManger.Instance.time; }
	}

	public void ReloadData(Dictionary<string, object> data)
	{
		Data.addEntriesFromDictionary(data);
	}
}
