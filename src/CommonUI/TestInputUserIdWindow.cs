using FairyGUI;
using GameLib.NotificationCenter;

/// <summary>
/// For testers (setting testInputUserId): logs in as the player whose id is typed; 0 goes on to
/// the normal login choice.
/// </summary>
public class TestInputUserIdWindow : Window, IPopupWindow
{
	readonly GTextInput _input;

	public string ResourceName
	{
		get { return "TestInputUserIdWindow"; }
	}

	public GComponent MainNode
	{
		get { return contentPane; }
	}

	public TestInputUserIdWindow(int userId)
	{
		modal = true;
		contentPane = (GComponent)UIPackage.CreateObject("CommonUI", "TestInputUserIdWindow");
		_input = (GTextInput)contentPane.GetChild("userIdInput");
		_input.text = ObjectConvert.toString(userId);
		contentPane.GetChild("okBtn").onClick.Add(OnOk);
		Center();
	}

	void OnOk()
	{
		PopupManager.Instance.HideWindow(this);
		long userId = ObjectConvert.toInt(_input.text, 0);
		if (userId == 0)
		{
			NotificationCenter.Default.Post("UserShowLoginNotification", this, null);
		}
		else
		{
			DataHandler<UserDataHandler>.Instance.Login(userId);
		}
	}
}
