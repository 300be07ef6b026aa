using System.Collections.Generic;
using GameHTTP;
using GameLib.NotificationCenter;

/// <summary>
/// The player's alliance: its membership (table "allianceUser") and the alliance's own data (kept in
/// the same table under "alliance"); alliance.json holds the alliance values.
/// </summary>
public class AllianceDataHandler : DataHandler<AllianceDataHandler>
{
	public const string WebSocketModuleAlliance = "Alliance";

	public AllianceUserData AllianceUserData { get; private set; }

	/// <summary>
	/// The player's alliance, null without one.
	/// </summary>
	public AllianceData MyAllianceData { get; private set; }

	public AllianceConfigData AllianceConfigData { get; private set; }

	public bool HadAlliance
	{
		get { return AllianceUserData != null && AllianceUserData.AllianceId != 0; }
	}

	protected override void OnInit()
	{
		_configRelativeURL = "alliance.json";
		_tableName = "allianceUser";
	}

	protected override void OnLoadConfig(UnityEngine.TextAsset textAsset)
	{
		base.OnLoadConfig(textAsset);
		AllianceConfigData = new AllianceConfigData();
		AllianceConfigData.ReloadConfig(_config);
	}

	public override void CleanCacheData()
	{
		AllianceUserData = null;
		MyAllianceData = null;
	}

	protected override void OnLoadUserData()
	{
		AllianceUserData = new AllianceUserData();
		AllianceUserData.ReloadData(_userData);
		MyAllianceData = null;
		if (HadAlliance)
		{
			MyAllianceData = new AllianceData();
			MyAllianceData.ReloadData(_userData.dictionaryValue("alliance", null) ?? new Dictionary<string, object>());
		}
	}

	/// <summary>
	/// Checks the creation cost, then asks the server; posts AllianceCreateNotification with the
	/// answer.
	/// </summary>
	public ServerErrorCode CreateAlliance(string name, string desc, int symbol, AllianceJoinType joinType, int minLevel)
	{
		var cost = ConfigHandler<CostDataHandler>.Instance.GetCostRepeatField(AllianceConfigData.CreateCostId);
		ServerErrorCode errorCode = ConfigHandler<ObjectDataHandler>.Instance.CheckEnough(cost);
		if (errorCode != ServerErrorCode.NO_ERROR)
		{
			return errorCode;
		}
		SendSettings("create", "AllianceCreateNotification", "name", name, desc, symbol, joinType, minLevel);
		return ServerErrorCode.NO_ERROR;
	}

	/// <summary>
	/// Saves the alliance's settings on the server; posts AllianceModifyNotification with the
	/// answer.
	/// </summary>
	public ServerErrorCode ModifyAlliance(long allianceId, string desc, int symbol, AllianceJoinType joinType, int minLevel)
	{
		SendSettings("modify", "AllianceModifyNotification", "allianceId", allianceId, desc, symbol, joinType, minLevel);
		return ServerErrorCode.NO_ERROR;
	}

	/// <summary>
	/// Sends the settings with the name (create) or the alliance id (modify); the answer goes to
	/// AllianceAnswerHandler.
	/// </summary>
	void SendSettings(string action, string notification, string key, object value, string desc, int symbol, AllianceJoinType joinType, int minLevel)
	{
		var request = WebSocketRequest.CreateRequest(WebSocketModuleAlliance, action, (HTTPRequest request1, HTTPMessage response) =>
		{
			AllianceAnswerHandler(notification, request1, response);
		});
		request.SetParams(key, value);
		request.SetParams("desc", desc);
		request.SetParams("symbol", symbol);
		request.SetParams("joinType", (int)joinType);
		request.SetParams("minLevel", minLevel);
		request.RequestStart();
	}

	void AllianceAnswerHandler(string notification, HTTPRequest request, HTTPMessage response)
	{
		if (response.ErrorCode == ServerErrorCode.NO_ERROR)
		{
			var data = ObjectConvert.toDictionary(response.Data);
			ConfigHandler<ModuleManager>.Instance.SetObjects(data.dictionaryValue("changeObject", null) ?? new Dictionary<string, object>());
		}
		NotificationCenter.Default.Post(notification, request, response);
	}

	/// <summary>
	/// Posts AllianceGetInfoNotification with the answer.
	/// </summary>
	public void LoadGetAllianceInfo(long allianceId)
	{
		var request = WebSocketRequest.CreateRequest(WebSocketModuleAlliance, "getInfo", (HTTPRequest request1, HTTPMessage response) =>
		{
			NotificationCenter.Default.Post("AllianceGetInfoNotification", this, response);
		});
		request.SetParams("allianceId", allianceId);
		request.RequestStart();
	}
}
