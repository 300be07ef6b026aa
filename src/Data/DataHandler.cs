using System.Collections.Generic;
using GameHTTP;
using GameLib.NotificationCenter;

/// <summary>
/// A config handler that also keeps one table of the player's data (_tableName): filled from the
/// server at login, written back through SetUserData / SaveUserData.
/// </summary>
public abstract class DataHandler<T> : ConfigHandler<T> where T : class, new()
{
	public const string WebSocketModuleUser = "User";
	public const string WebSocketActionSaveTable = "saveTable";

	protected string _tableName;
	protected Dictionary<string, object> _userData = new Dictionary<string, object>();

	public override string TableName
	{
		get { return _tableName; }
	}

	/// <summary>
	/// The player's table as the server gave it at login.
	/// </summary>
	public override void LoadUserData(Dictionary<string, object> userData)
	{
		_userData = userData ?? new Dictionary<string, object>();
		OnLoadUserData();
	}

	protected virtual void OnLoadUserData()
	{
	}

	/// <summary>
	/// Data of this table in a server answer; by default it replaces the table.
	/// </summary>
	public override void SetCacheData(object userData)
	{
		LoadUserData(ObjectConvert.toDictionary(userData));
	}

	/// <summary>
	/// Merges the "main" entries of a server answer into the table's "main", hands them to reload,
	/// saves the table and posts the notification; an answer without entries changes nothing.
	/// </summary>
	protected void MergeMain(object userData, System.Action<Dictionary<string, object>> reload, string notification)
	{
		var changed = ObjectConvert.toDictionary(userData).dictionaryValue("main", null);
		if (changed.isEmpty())
		{
			return;
		}
		GetOrCreateMainData().addEntriesFromDictionary(changed);
		reload(changed);
		SaveUserData();
		NotificationCenter.Default.Post(notification, this, null);
	}

	/// <summary>
	/// The table's "main", made empty when the table has none yet.
	/// </summary>
	protected Dictionary<string, object> GetOrCreateMainData()
	{
		var mainData = _userData.dictionaryValue("main", null);
		if (mainData == null)
		{
			mainData = new Dictionary<string, object>();
			_userData["main"] = mainData;
		}
		return mainData;
	}

	protected void SetUserData(string key, object value, bool save)
	{
		_userData[key] = value;
		if (save)
		{
			SaveUserData();
		}
	}

	/// <summary>
	/// Stores the table in the local database and on the server.
	/// </summary>
	protected void SaveUserData()
	{
		if (string.IsNullOrEmpty(_tableName))
		{
			return;
		}
		DatabaseManager.Instance.Save(_tableName, _userData);
		var request = WebSocketRequest.CreateRequest(WebSocketModuleUser, WebSocketActionSaveTable, null);
		request.IndicatorType = ActivityIndicatorType.None;
		request.PopupType = ErrorPopupType.None;
		request.SetParams("table", _tableName);
		request.SetParams("data", _userData);
		request.RequestStart();
	}
}
