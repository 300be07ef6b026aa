using System.Collections.Generic;
using GameLib.NotificationCenter;

/// <summary>
/// The furnace: fuse.json holds the user level it opens at, its slot count, the speed-up price
/// (speedupKey per speedupSeconds left) and each complex material (key, time, needs: {key: count});
/// the table "fuse" holds the slots ({"main": {index: {complexId, endTime}}}).
/// </summary>
public class FuseDataHandler : DataHandler<FuseDataHandler>
{
	public const string DataReload = "FuseDataReload";

	protected override void OnInit()
	{
		_configRelativeURL = "fuse.json";
		_tableName = "fuse";
	}

	public bool isFuseUnlocked()
	{
		return DataHandler<UserDataHandler>.Instance.GameUserData.userLevel >= _config.intValue("unlockLevel", 0);
	}

	public List<Dictionary<string, object>> GetComplexConfigs()
	{
		var list = new List<Dictionary<string, object>>();
		foreach (var pair in _config.dictionaryValue("config", null) ?? new Dictionary<string, object>())
		{
			list.Add(ObjectConvert.toDictionary(pair.Value));
		}
		return list;
	}

	public Dictionary<string, object> GetComplexConfig(int complexId)
	{
		return (_config.dictionaryValue("config", null) ?? new Dictionary<string, object>()).dictionaryValue(complexId.toString(), null);
	}

	public List<ObjectKeyCount> GetNeeds(int complexId)
	{
		var needs = new List<ObjectKeyCount>();
		foreach (var pair in GetComplexConfig(complexId).dictionaryValue("needs", null) ?? new Dictionary<string, object>())
		{
			needs.Add(new ObjectKeyCount(pair.Key, pair.Value.toInt(0)));
		}
		return needs;
	}

	public List<FuseSlotData> GetSlotDatas()
	{
		var main = _userData.dictionaryValue("main", null) ?? new Dictionary<string, object>();
		var slots = new List<FuseSlotData>();
		for (int i = 0; i < _config.intValue("slotCount", 0); i++)
		{
			var slot = main.dictionaryValue(i.ToString(), null) ?? new Dictionary<string, object>();
			slots.Add(new FuseSlotData { Index = i, ComplexId = slot.intValue("complexId", 0), EndTime = slot.intValue("endTime", 0) });
		}
		return slots;
	}

	public FuseSlotData GetEmptySlot()
	{
		return GetSlotDatas().Find(slot => slot.Status == FuseSlotStatus.Empty);
	}

	/// <summary>
	/// Takes the ores the complex material needs and starts it in the first empty slot.
	/// </summary>
	public ServerErrorCode Fuse(int complexId)
	{
		ServerErrorCode errorCode = DataHandler<ObjectDataHandler>.Instance.Spend(GetNeeds(complexId));
		if (errorCode != ServerErrorCode.NO_ERROR)
		{
			return errorCode;
		}
		SaveSlot(GetEmptySlot().Index, complexId, NTPManger.Instance.time + GetComplexConfig(complexId).intValue("time", 0));
		return ServerErrorCode.NO_ERROR;
	}

	/// <summary>
	/// A complete slot gives its complex material and empties.
	/// </summary>
	public void Collect(FuseSlotData slot)
	{
		if (slot.Status != FuseSlotStatus.Complete)
		{
			return;
		}
		DataHandler<ObjectDataHandler>.Instance.AddCount(GetComplexConfig(slot.ComplexId).stringValue("key", null), 1);
		SaveSlot(slot.Index, 0, 0);
	}

	public ObjectKeyCount GetSpeedupCost(FuseSlotData slot)
	{
		double seconds = slot.EndTime - NTPManger.Instance.time;
		return new ObjectKeyCount(_config.stringValue("speedupKey", null), System.Math.Max(1, Mathl.CeilToLong(seconds / _config.intValue("speedupSeconds", 1))));
	}

	/// <summary>
	/// Pays the cost and ends the fusing of the slot now.
	/// </summary>
	public ServerErrorCode Speedup(FuseSlotData slot, ObjectKeyCount cost)
	{
		ServerErrorCode errorCode = DataHandler<ObjectDataHandler>.Instance.Spend(new[] { cost });
		if (errorCode != ServerErrorCode.NO_ERROR)
		{
			return errorCode;
		}
		SaveSlot(slot.Index, slot.ComplexId, NTPManger.Instance.time);
		NotificationCenter.Default.Post(GuideNotification.GuideStepInTouchSpeedupButtonNotification, this, null);
		return ServerErrorCode.NO_ERROR;
	}

	void SaveSlot(int index, int complexId, int endTime)
	{
		var main = _userData.dictionaryValue("main", null) ?? new Dictionary<string, object>();
		main[index.ToString()] = new Dictionary<string, object> { { "complexId", complexId }, { "endTime", endTime } };
		SetUserData("main", main, true);
		NotificationCenter.Default.Post(DataReload, this, null);
	}
}
