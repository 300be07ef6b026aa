using GameHTTP;
using GameLib.NotificationCenter;

/// <summary>
/// The league: the logs of the player's defences.
/// </summary>
public class LeagueDataHandler : DataHandler<LeagueDataHandler>
{
	public const string WebSocketModuleLeague = "League";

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
