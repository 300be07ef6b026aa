using GameHTTP;
using GameLib.NotificationCenter;

/// <summary>
/// The cup rank (table "cupRank": the cups, the rivals, the fights) and the logs of the player's
/// defences.
/// </summary>
public class CupRankDataHandler : DataHandler<CupRankDataHandler>
{
	public const string WebSocketModuleCupRank = "CupRank";

	protected override void OnInit()
	{
		_tableName = "cupRank";
	}

	/// <summary>
	/// Asks the server for the cup rank; the callback gets the player's cups.
	/// </summary>
	public void GetInfoEvent(System.Action<int> callback)
	{
		Request("getInfo", () => callback(_userData.intValue("cup", 0)));
	}

	/// <summary>
	/// Asks the server to match rivals; the callback gets their names.
	/// </summary>
	public void GetRivalListEvent(System.Action<System.Collections.Generic.List<string>> callback)
	{
		Request("getRivalList", () =>
		{
			var rivals = new System.Collections.Generic.List<string>();
			foreach (var rival in _userData.listValueForKey("rivals"))
			{
				rivals.Add(ObjectConvert.toString(rival));
			}
			callback(rivals);
		});
	}

	/// <summary>
	/// Keeps the fight against the rival in the table.
	/// </summary>
	public void Fight(string rival)
	{
		var fights = _userData.listValueForKey("fights");
		fights.Add(rival);
		SetUserData("fights", fights, true);
	}

	void Request(string action, System.Action callback)
	{
		var request = WebSocketRequest.CreateRequest(WebSocketModuleCupRank, action, (HTTPRequest request1, HTTPMessage response) =>
		{
			if (response.ErrorCode == ServerErrorCode.NO_ERROR)
			{
				callback();
			}
		});
		request.IndicatorType = ActivityIndicatorType.None;
		request.RequestStart();
	}

	/// <summary>
	/// Posts GetCupRankDefenseLogListNotification with the answer.
	/// </summary>
	public void GetDefenseLogsEvent()
	{
		var request = WebSocketRequest.CreateRequest(WebSocketModuleCupRank, "getDefenseLogList", (HTTPRequest request1, HTTPMessage response) =>
		{
			NotificationCenter.Default.Post("GetCupRankDefenseLogListNotification", this, response);
		});
		request.IndicatorType = ActivityIndicatorType.None;
		request.RequestStart();
	}
}
