/*
 * Base for singletons that load one config from Resources. The constructor calls OnInit, where
 * subclasses set the path and the format. LoadConfig then loads the asset and passes it to
 * OnLoadConfig, whose base parses JSON unless isProtobuf is set.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A handler of one config file in Resources (_configRelativeURL): protobuf bytes when isProtobuf,
/// else JSON read into _config.
/// </summary>
public abstract class ConfigHandler<T> : SingletonData<T>, IConfigHandler where T : class, new()
{
	protected string _configRelativeURL;
	protected bool isProtobuf;
	protected Dictionary<string, object> _config;

	protected ConfigHandler()
	{
		// OnInit runs inside the base constructor, after subclass field initializers but before
		// any subclass constructor body.
		OnInit();
	}

	public bool configLoaded { get; protected set; }

	public virtual string TableName
	{
		get { return null; }
	}

	protected virtual void OnInit()
	{
	}

	public virtual void LoadConfig()
	{
		configLoaded = false;
		if (!string.IsNullOrEmpty(_configRelativeURL))
		{
			var textAsset = Resources.Load<TextAsset>(_configRelativeURL);
			if (textAsset == null)
			{
				Debug.LogError("config not found: " + _configRelativeURL);
			}
			else
			{
				OnLoadConfig(textAsset);
			}
		}
		// configLoaded becomes true even when the asset is missing or no path is set; only the
		// logged error marks the failure.
		configLoaded = true;
	}

	protected virtual void OnLoadConfig(TextAsset textAsset)
	{
		if (!isProtobuf)
		{
			_config = JsonParse.DeserializeObject<Dictionary<string, object>>(textAsset.text) ?? new Dictionary<string, object>();
		}
	}

	public virtual void DropDB()
	{
	}

	public virtual void CleanCacheData()
	{
	}

	public virtual void LoadUserData(Dictionary<string, object> userData)
	{
	}

	public virtual void SetCacheData(object userData)
	{
	}
}
