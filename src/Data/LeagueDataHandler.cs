using GameHTTP;
using GameLib.NotificationCenter;

/// <summary>
/// The league (table "league": the enemies to fight, isSetting while the season is being settled)
/// and the logs of the player's defences.
/// </summary>
public class LeagueDataHandler : DataHandler<LeagueDataHandler>
{
	public const string WebSocketModuleLeague = "League";

	protected override void OnInit()
	{
		_tableName = "league";
	}

	public bool IsSetting
	{
		get { return _userData.boolValue("isSetting", false); }
	}

	/// <summary>
	/// Asks the server for the enemies; the callback gets their names.
	/// </summary>
	public void GetEnemyListEvent(System.Action<System.Collections.Generic.List<string>> callback)
	{
		var request = WebSocketRequest.CreateRequest(WebSocketModuleLeague, "getEnemyList", (HTTPRequest request1, HTTPMessage response) =>
		{
			if (response.ErrorCode != ServerErrorCode.NO_ERROR)
			{
				return;
			}
			var enemies = new System.Collections.Generic.List<string>();
			foreach (var enemy in _userData.listValueForKey("enemies"))
			{
				enemies.Add(ObjectConvert.toString(enemy));
			}
			callback(enemies);
		});
		request.IndicatorType = ActivityIndicatorType.None;
		request.RequestStart();
	}

	/// <summary>
	/// Posts GetLeagueDefenseLogListNotification with the answer.
	/// </summary>
	public void GetDefenseLogsEvent()
	{
		var request = WebSocketRequest.CreateRequest(WebSocketModuleLeague, "getDefenseLogList", (HTTPRequest request1, HTTPMessage response) =>
		{
			NotificationCenter.Default.Post("GetLeagueDefenseLogListNotification", this, response);
		});
		request.IndicatorType = ActivityIndicatorType.None;
		request.RequestStart();
	}
}
