using Facebook.Unity;
using GameLib.NotificationCenter;

/// <summary>
/// Sign-in: the account that the sign-in gives is registered (or found again) on the server.
/// </summary>
public class FacebookManager : DataHandler<FacebookManager>
{
	public void Login()
	{
		FB.LogIn(result =>
		{
			if (!string.IsNullOrEmpty(result.Error) || string.IsNullOrEmpty(result.UserId))
			{
				NotificationCenter.Default.Post("LoginFailed", this, result.Error);
				return;
			}
			DataHandler<UserDataHandler>.Instance.Register(result.UserId, false);
		});
	}
}
