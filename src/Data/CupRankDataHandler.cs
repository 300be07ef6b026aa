using GameHTTP;
using GameLib.NotificationCenter;

/// <summary>
/// The cup rank: the logs of the player's defences.
/// </summary>
public class CupRankDataHandler : DataHandler<CupRankDataHandler>
{
	public const string WebSocketModuleCupRank = "CupRank";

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
