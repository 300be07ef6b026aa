using GameHTTP;
using GameLib.NotificationCenter;

/// <summary>
/// The player's mail box.
/// </summary>
public class EmailDataHandler : DataHandler<EmailDataHandler>
{
	public const string WebSocketModuleEmail = "Email";

	/// <summary>
	/// Asks the server for the mail box; posts CheckMailBox with the answer.
	/// </summary>
	public void webCheckMailBox()
	{
		var request = WebSocketRequest.CreateRequest(WebSocketModuleEmail, "checkMailBox", (HTTPRequest request1, HTTPMessage response) =>
		{
			NotificationCenter.Default.Post("CheckMailBox", this, response);
		});
		request.IndicatorType = ActivityIndicatorType.None;
		request.PopupType = ErrorPopupType.None;
		request.RequestStart();
	}
}
