using System.Collections.Generic;

/// <summary>
/// Counts of the player's objects by key. Resource keys are counted by ResourceDataHandler; every
/// other key here, from the table "object" ({"main": {key: count}}) and from what the game caches
/// locally (order points).
/// </summary>
public class ObjectDataHandler : DataHandler<ObjectDataHandler>
{
	readonly Dictionary<string, ObjectData> _objectDatas = new Dictionary<string, ObjectData>();

	protected override void OnInit()
	{
		_tableName = "object";
	}

	public override void CleanCacheData()
	{
		_objectDatas.Clear();
	}

	protected override void OnLoadUserData()
	{
		ReloadCounts(_userData.dictionaryValue("main", null));
	}

	/// <summary>
	/// Merges the changed counts of a server answer.
	/// </summary>
	public override void SetCacheData(object userData)
	{
		MergeMain(userData, ReloadCounts, "ObjectDataReload");
	}

	void ReloadCounts(Dictionary<string, object> counts)
	{
		if (counts == null)
		{
			return;
		}
		foreach (var pair in counts)
		{
			long count;
			if (ObjectConvert.TryGetLong(pair.Value, out count))
			{
				GetCacheData(pair.Key).count = count;
			}
		}
	}

	/// <summary>
	/// The cached count of the key; a key not seen yet starts at 0.
	/// </summary>
	public ObjectData GetCacheData(string key)
	{
		ObjectData data;
		if (!_objectDatas.TryGetValue(key, out data))
		{
			data = new ObjectData(key, 0);
			_objectDatas[key] = data;
		}
		return data;
	}

	public ObjectConfig GetObjectConfig(string key)
	{
		return new ObjectConfig(key);
	}

	public void CleanDataByKey(string key)
	{
		_objectDatas.Remove(key);
	}

	public long GetCount(string key)
	{
		ResourceData resourceData = DataHandler<ResourceDataHandler>.Instance.GetCacheDataByKey(key);
		if (resourceData != null)
		{
			return resourceData.Count;
		}
		return GetCacheData(key).count;
	}

	/// <summary>
	/// Changes the count of a key (a resource's or an object's) by delta and saves its table.
	/// </summary>
	public void AddCount(string key, long delta)
	{
		ResourceData resource = DataHandler<ResourceDataHandler>.Instance.GetCacheDataByKey(key);
		if (resource != null)
		{
			var resourceMain = new Dictionary<string, object> { { resource.Id.ToString(), resource.Count + delta } };
			DataHandler<ResourceDataHandler>.Instance.SetCacheData(new Dictionary<string, object> { { "main", resourceMain } });
			return;
		}
		var main = new Dictionary<string, object> { { key, GetCount(key) + delta } };
		SetCacheData(new Dictionary<string, object> { { "main", main } });
	}

	public ServerErrorCode CheckEnough(ObjectKeyCount objectKeyCount)
	{
		if (objectKeyCount == null || GetCount(objectKeyCount.Key) >= objectKeyCount.Count)
		{
			return ServerErrorCode.NO_ERROR;
		}
		return ServerErrorCode.OBJECT_NOT_ENOUGH;
	}

	/// <summary>
	/// NO_ERROR when every count is covered, else the code of the first that is not.
	/// </summary>
	public ServerErrorCode CheckEnough(IEnumerable<ObjectKeyCount> objectKeyCounts)
	{
		foreach (var objectKeyCount in objectKeyCounts)
		{
			ServerErrorCode errorCode = CheckEnough(objectKeyCount);
			if (errorCode != ServerErrorCode.NO_ERROR)
			{
				return errorCode;
			}
		}
		return ServerErrorCode.NO_ERROR;
	}

	/// <summary>
	/// Takes every count when all are covered; else takes nothing and returns the code of the first
	/// that is not.
	/// </summary>
	public ServerErrorCode Spend(IEnumerable<ObjectKeyCount> objectKeyCounts)
	{
		ServerErrorCode errorCode = CheckEnough(objectKeyCounts);
		if (errorCode != ServerErrorCode.NO_ERROR)
		{
			return errorCode;
		}
		foreach (var objectKeyCount in objectKeyCounts)
		{
			if (objectKeyCount != null && objectKeyCount.Count > 0)
			{
				AddCount(objectKeyCount.Key, -objectKeyCount.Count);
			}
		}
		return ServerErrorCode.NO_ERROR;
	}
}
