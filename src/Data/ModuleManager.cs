using System;
using System.Collections.Generic;

/// <summary>
/// The registry of the game's handlers: Resources/module.json lists them by class name, in the
/// order they load.
/// </summary>
public class ModuleManager : ConfigHandler<ModuleManager>
{
	public Dictionary<string, IConfigHandler> configHandlers = new Dictionary<string, IConfigHandler>();

	protected override void OnInit()
	{
		_configRelativeURL = "module.json";
	}

	protected override void OnLoadConfig(UnityEngine.TextAsset textAsset)
	{
		base.OnLoadConfig(textAsset);
		configHandlers.Clear();
		foreach (var name in _config.listValueForKey("handlers"))
		{
			var className = ObjectConvert.toString(name);
			configHandlers[className] = (IConfigHandler)InstanceOf(Type.GetType(className, true));
		}
	}

	/// <summary>
	/// Drops every handler's local data and the local database.
	/// </summary>
	public override void DropDB()
	{
		foreach (var handler in configHandlers.Values)
		{
			handler.DropDB();
		}
		DatabaseManager.Instance.DropDB();
	}

	/// <summary>
	/// Gives each handler its table from the login answer; a table the server lacks starts empty.
	/// </summary>
	public void LoadUserData(Dictionary<string, object> tables)
	{
		foreach (var handler in configHandlers.Values)
		{
			if (!string.IsNullOrEmpty(handler.TableName))
			{
				var table = tables.dictionaryValue(handler.TableName, null) ?? new Dictionary<string, object>();
				DatabaseManager.Instance.Save(handler.TableName, table);
				handler.LoadUserData(table);
			}
		}
	}

	/// <summary>
	/// Hands the tables in a server answer to their handlers.
	/// </summary>
	public void SetObjects(Dictionary<string, object> tables)
	{
		foreach (var handler in configHandlers.Values)
		{
			object table;
			if (!string.IsNullOrEmpty(handler.TableName) && tables.TryGetValue(handler.TableName, out table))
			{
				handler.SetCacheData(table);
			}
		}
	}
}
