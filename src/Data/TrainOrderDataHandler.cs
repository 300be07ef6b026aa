using System.Collections.Generic;

/// <summary>
/// The alliance's train orders (table "trainOrder": {"endTime", "main": {id: {"id", "key",
/// "count", "contributions": {member: count}}}}), which the members fill before the train leaves.
/// </summary>
public class TrainOrderDataHandler : DataHandler<TrainOrderDataHandler>
{
	protected override void OnInit()
	{
		_tableName = "trainOrder";
	}

	/// <summary>
	/// Seconds until the train leaves, at least 0.
	/// </summary>
	public int LeftTime
	{
		get { return System.Math.Max(0, _userData.intValue("endTime", 0) - NTPManger.Instance.time); }
	}

	public List<Dictionary<string, object>> GetOrders()
	{
		var orders = new List<Dictionary<string, object>>();
		foreach (var pair in _userData.dictionaryValue("main", null) ?? new Dictionary<string, object>())
		{
			orders.Add(ObjectConvert.toDictionary(pair.Value));
		}
		orders.Sort((a, b) => a.intValue("id", 0).CompareTo(b.intValue("id", 0)));
		return orders;
	}

	/// <summary>
	/// What the members have brought to the order so far.
	/// </summary>
	public static long GetContributedCount(Dictionary<string, object> order)
	{
		long count = 0;
		foreach (var pair in order.dictionaryValue("contributions", null) ?? new Dictionary<string, object>())
		{
			count += ObjectConvert.toInt(pair.Value);
		}
		return count;
	}
}
