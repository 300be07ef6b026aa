/*
 * Sends tutorial and gift pack spending events to the server's Statistic module. Each request
 * hides the activity indicator and error popups and has no answer handler, so the game neither
 * waits for the result nor reacts to it.
 */
using GameHTTP;

/// <summary>
/// Sends the game's events to the server's statistics.
/// </summary>
public class StatisticDataHandler : DataHandler<StatisticDataHandler>
{
	/// <summary>
	/// Module name shared by both statistic requests.
	/// </summary>
	public const string WebSocketModuleStatistic = "Statistic";

	public void LogTutorialCompleteEvent(int guideId, int stepId)
	{
		var request = WebSocketRequest.CreateRequest(WebSocketModuleStatistic, "tutorialComplete", null);
		request.IndicatorType = ActivityIndicatorType.None;
		request.PopupType = ErrorPopupType.None;
		request.SetParams("guideId", guideId);
		request.SetParams("stepId", stepId);
		request.RequestStart();
	}

	public void LogGiftPackSpendVirtualCurrencyEvent(int giftPackId, string key, long count)
	{
		var request = WebSocketRequest.CreateRequest(WebSocketModuleStatistic, "giftPackSpendVirtualCurrency", null);
		request.IndicatorType = ActivityIndicatorType.None;
		request.PopupType = ErrorPopupType.None;
		request.SetParams("giftPackId", giftPackId);
		request.SetParams("key", key);
		request.SetParams("count", count);
		request.RequestStart();
	}
}
