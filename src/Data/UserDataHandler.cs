using System.Collections.Generic;
using GameHTTP;
using GameLib.NotificationCenter;

/// <summary>
/// The player's account: register (guest or sign-in), login with the stored user id, and the
/// player's tables handed to the handlers at login. Posts UserShowLoginNotification when the player
/// has to choose a login, UserLoginEnd on success and LoginFailed on failure.
/// </summary>
public class UserDataHandler : DataHandler<UserDataHandler>
{
	public const string UserIdKey = "userId";
	public const string HashIdKey = "hashId";

	public GameUserData GameUserData { get; private set; } = new GameUserData();

	/// <summary>
	/// Before login every handler's player data is dropped, so that the login fills it afresh.
	/// </summary>
	public void ReloadUserData()
	{
		foreach (var handler in ConfigHandler<ModuleManager>.Instance.configHandlers.Values)
		{
			handler.CleanCacheData();
		}
		GameUserData = new GameUserData();
		GameUserData.userId = Common.IntegerFromUserDefaults(UserIdKey);
		GameUserData.hashId = Common.StringFromUserDefaults(HashIdKey);
	}

	/// <summary>
	/// A stored player logs in; a new one is asked to choose (guest or sign-in) and gets its id now.
	/// </summary>
	public void LoginStart()
	{
		if (string.IsNullOrEmpty(GameUserData.hashId))
		{
			GameUserData.hashId = System.Guid.NewGuid().ToString("N").Substring(0, 8).ToUpper();
			Common.SetStringToUserDefaults(GameUserData.hashId, HashIdKey);
		}
		if (CommonConfig.testInputUserId)
		{
			NotificationCenter.Default.Post("UserShowCustomLoginNotification", this, (int)GameUserData.userId);
		}
		else if (GameUserData.userId != 0)
		{
			Login(GameUserData.userId);
		}
		else
		{
			NotificationCenter.Default.Post("UserShowLoginNotification", this, null);
		}
	}

	public void Login(long userId)
	{
		GameUserData.userId = userId;
		var request = WebSocketRequest.CreateRequest(WebSocketModuleUser, "login", LoginHandler);
		request.PopupType = ErrorPopupType.None;
		request.RequestStart();
	}

	/// <summary>
	/// A guest (isGuest) or a signed-in player (facebookId) gets a new account, or its own again.
	/// </summary>
	public void Register(string facebookId, bool isGuest)
	{
		var request = WebSocketRequest.CreateRequest(WebSocketModuleUser, "register", LoginHandler);
		request.PopupType = ErrorPopupType.None;
		request.SetParams("isGuest", isGuest);
		request.SetParams("hashId", GameUserData.hashId);
		if (facebookId != null)
		{
			request.SetParams("facebookId", facebookId);
		}
		request.RequestStart();
	}

	void LoginHandler(HTTPRequest request, HTTPMessage response)
	{
		if (response.ErrorCode != ServerErrorCode.NO_ERROR)
		{
			if (response.ErrorCode == ServerErrorCode.USER_NOT_FOUND)
			{
				Common.SetIntegerToUserDefaults(0, UserIdKey);
				GameUserData.userId = 0;
				NotificationCenter.Default.Post("UserShowLoginNotification", this, null);
				return;
			}
			NotificationCenter.Default.Post("LoginFailed", this, response);
			return;
		}
		var data = ObjectConvert.toDictionary(response.Data);
		GameUserData.ReloadData(data.dictionaryValue("user", null) ?? new Dictionary<string, object>());
		Common.SetIntegerToUserDefaults((int)GameUserData.userId, UserIdKey);
		Common.SetStringToUserDefaults(GameUserData.hashId, HashIdKey);
		Common.SetStringToUserDefaults(UnityEngine.Application.version, "AppVersion");
		NTPManger.Instance.ServerTime = System.Convert.ToDouble(data.objectValue("serverTime", 0.0));
		ConfigHandler<ModuleManager>.Instance.LoadUserData(data.dictionaryValue("tables", null) ?? new Dictionary<string, object>());
		NotificationCenter.Default.Post("UserLoginEnd", this, null);
	}
}
