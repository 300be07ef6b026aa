using System.Collections.Generic;
using GameLib.NotificationCenter;

/// <summary>
/// Shows and hides the game's popup windows, keeps them in order and posts
/// PopupWindowOnShowNotification, PopupWindowWillHideNotification and
/// PopupWindowOnHideNotification with the window.
/// </summary>
public class PopupManager : SingletonData<PopupManager>
{
	readonly List<IPopupWindow> _windows = new List<IPopupWindow>();
	readonly List<AnimationOption> _animations = new List<AnimationOption>();

	public void ShowWindow(IPopupWindow window)
	{
		_windows.Remove(window);
		_windows.Add(window);
		window.Show();
		NotificationCenter.Default.Post("PopupWindowOnShowNotification", this, window);
	}

	public void HideWindow(IPopupWindow window)
	{
		if (!_windows.Remove(window))
		{
			return;
		}
		NotificationCenter.Default.Post("PopupWindowWillHideNotification", this, window);
		window.Hide();
		NotificationCenter.Default.Post("PopupWindowOnHideNotification", this, window);
		if (_windows.Count == 0)
		{
			NotificationCenter.Default.Post(GuideNotification.BackHomeGuideCheckNotification, this, null);
		}
		TriggerAniOption();
	}

	/// <summary>
	/// True when the top window is the one of that resource name.
	/// </summary>
	public bool CheckTopWindow(string resourceName)
	{
		var topWindow = GetTopWindow();
		return topWindow != null && topWindow.ResourceName == resourceName;
	}

	public IPopupWindow GetSecondWindow()
	{
		return _windows.Count > 1 ? _windows[_windows.Count - 2] : null;
	}

	public void AddAnimation(AnimationOption option)
	{
		_animations.Add(option);
	}

	/// <summary>
	/// Plays the queued animations once no window is in front: after a guide, the unlock of the
	/// systems it opened (GuideUnlockSystemNotification).
	/// </summary>
	public void TriggerAniOption()
	{
		if (_windows.Count > 0)
		{
			return;
		}
		var animations = new List<AnimationOption>(_animations);
		_animations.Clear();
		foreach (var option in animations)
		{
			if (option == AnimationOption.GuideUnlockSystem)
			{
				NotificationCenter.Default.Post(GuideNotification.GuideUnlockSystemNotification, this, null);
			}
		}
	}

	public IPopupWindow GetTopWindow()
	{
		return _windows.Count > 0 ? _windows[_windows.Count - 1] : null;
	}

	public void HideAllWindows()
	{
		while (_windows.Count > 0)
		{
			HideWindow(_windows[_windows.Count - 1]);
		}
	}

	/// <summary>
	/// Tells the player why an action that needs count of something failed: the text of
	/// "ServerErrorKey" + code, given the count. OK runs okEvent, the action again; Cancel leaves it.
	/// </summary>
	public static void ProcessErrorCodeForLackCount(ServerErrorCode code, long count, CommonUI.AlertWindowOkEvent okEvent)
	{
		string message = string.Format(Common.LocalizedStringForKey("ServerErrorKey" + (int)code, true), count);
		var window = new CommonUI.SimpleAlertWindow(string.Empty, message, () =>
		{
			if (okEvent != null)
			{
				okEvent();
			}
		}, () => { });
		Instance.ShowWindow(window);
	}
}
