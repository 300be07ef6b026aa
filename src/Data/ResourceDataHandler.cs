using System.Collections.Generic;

/// <summary>
/// The player's resources: resource.json names each resource id's object key, the table "resource"
/// holds the amounts ({"main": {id: count}}).
/// </summary>
public class ResourceDataHandler : DataHandler<ResourceDataHandler>
{
	readonly Dictionary<int, ResourceData> _resourceDatas = new Dictionary<int, ResourceData>();
	readonly Dictionary<string, ResourceData> _resourceDatasByKey = new Dictionary<string, ResourceData>();

	protected override void OnInit()
	{
		_configRelativeURL = "resource.json";
		_tableName = "resource";
	}

	protected override void OnLoadConfig(UnityEngine.TextAsset textAsset)
	{
		base.OnLoadConfig(textAsset);
		_resourceDatas.Clear();
		_resourceDatasByKey.Clear();
		foreach (var pair in _config.dictionaryValue("config", new Dictionary<string, object>()))
		{
			var config = ObjectConvert.toDictionary(pair.Value);
			ResourceData data = new ResourceData();
			data.Id = ObjectConvert.toInt(pair.Key);
			data.Key = config.stringValue("key", string.Empty);
			_resourceDatas[data.Id] = data;
			_resourceDatasByKey[data.Key] = data;
		}
	}

	public override void CleanCacheData()
	{
		foreach (var data in _resourceDatas.Values)
		{
			data.Count = 0;
		}
	}

	protected override void OnLoadUserData()
	{
		CleanCacheData();
		ReloadCounts(_userData.dictionaryValue("main", null));
	}

	/// <summary>
	/// Merges the changed amounts of a server answer.
	/// </summary>
	public override void SetCacheData(object userData)
	{
		MergeMain(userData, ReloadCounts, "ResourceDataReload");
	}

	void ReloadCounts(Dictionary<string, object> counts)
	{
		if (counts == null)
		{
			return;
		}
		foreach (var pair in counts)
		{
			ResourceData data = GetCacheData(ObjectConvert.toInt(pair.Key));
			long count;
			if (data != null && ObjectConvert.TryGetLong(pair.Value, out count))
			{
				data.Count = count;
			}
		}
	}

	public ResourceData GetCacheData(int resourceId)
	{
		return _resourceDatas.objectValue(resourceId, null);
	}

	/// <summary>
	/// The resource of an object key such as "resourceGold", or null when the key is no resource.
	/// </summary>
	public ResourceData GetCacheDataByKey(string key)
	{
		return _resourceDatasByKey.objectValue(key, null);
	}

	public bool CheckEnough(int resourceId, long count)
	{
		ResourceData data = GetCacheData(resourceId);
		return data != null && data.Count >= count;
	}
}
