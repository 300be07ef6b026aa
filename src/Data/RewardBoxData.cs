using System.Collections.Generic;

/// <summary>
/// The order points reward box: the server's record of it (Data, null until the server has one),
/// and the points, which are kept in the ObjectDataHandler cache under "orderPoint".
/// </summary>
public class RewardBoxData
{
	public const string PointKey = "orderPoint";

	public RewardBoxConfig Config;

	public Dictionary<string, object> Data { get; private set; }

	public int CostPoints { get; private set; }

	/// <summary>
	/// The cost before any discount; CostPoints when the server gives none.
	/// </summary>
	public int OriginalCostPoints { get; private set; }

	public int RewardId { get; private set; }

	public bool IsRareBox { get; private set; }

	public ObjectData PointData
	{
		get { return ConfigHandler<ObjectDataHandler>.Instance.GetCacheData(PointKey); }
	}

	/// <summary>
	/// Merges a server record; null changes nothing.
	/// </summary>
	public void ReloadData(Dictionary<string, object> data)
	{
		if (data == null)
		{
			return;
		}
		if (Data == null)
		{
			Data = new Dictionary<string, object>();
		}
		Data.addEntriesFromDictionary(data);
		long points;
		if (ObjectConvert.TryGetLong(Data.objectValue("point"), out points))
		{
			PointData.count = points;
		}
		CostPoints = Data.intValue("costPoints", 0);
		OriginalCostPoints = Data.intValue("originalCostPoints", CostPoints);
		RewardId = Data.intValue("rewardId", 0);
		IsRareBox = Data.boolValue("isRareBox", false);
	}
}
