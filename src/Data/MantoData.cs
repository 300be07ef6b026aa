using System.Collections.Generic;

public class MantoData
{
	public int id;
	public MantoStatus Status;
	public int unlockCostId;
	public int unlockLevel;
	public string oreKey;
	/// <summary>
	/// The product line (its ConfigId) that digs the mine's ore.
	/// </summary>
	public int oreLine;
	public List<ProductLineData> displayProductLineDatas = new List<ProductLineData>();

	/// <summary>
	/// The player's level has reached the mine's unlock level.
	/// </summary>
	public bool canUnlockByUserLevel
	{
		get { return DataHandler<UserDataHandler>.Instance.GameUserData.userLevel >= unlockLevel; }
	}

	/// <summary>
	/// The ore the mine digs, or null when it digs none.
	/// </summary>
	public OreData productOreData
	{
		get { return string.IsNullOrEmpty(oreKey) ? null : new OreData(oreKey); }
	}

	public void ReloadData(Dictionary<string, object> data)
	{
		id = data.intValue("id", id);
		Status = (MantoStatus)data.intValue("status", (int)Status);
		unlockCostId = data.intValue("unlockCostId", unlockCostId);
		unlockLevel = data.intValue("unlockLevel", unlockLevel);
		if (data.ContainsKey("oreKey"))
		{
			oreKey = data.stringValue("oreKey", oreKey);
			displayProductLineDatas.Clear();
			oreLine = id;
			displayProductLineDatas.Add(new ProductLineData { ConfigId = oreLine, Key = oreKey });
		}
	}
}
