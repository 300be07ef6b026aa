using FairyGUI;

/// <summary>
/// A window that PopupManager shows and hides. ResourceName names it for the guides; MainNode is
/// its content.
/// </summary>
public interface IPopupWindow
{
	string ResourceName { get; }
	GComponent MainNode { get; }
	void Show();
	void Hide();
}
