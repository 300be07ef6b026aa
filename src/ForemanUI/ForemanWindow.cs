using FairyGUI;

/// <summary>
/// The foreman window of one mine (ForemanNode), opened from the mine's foreman button.
/// </summary>
public class ForemanWindow : Window, IPopupWindow
{
	public ForemanUI.ForemanNode mainNode;

	public string ResourceName
	{
		get { return "ForemanNode"; }
	}

	public GComponent MainNode
	{
		get { return mainNode; }
	}

	public ForemanWindow(int mantoId)
	{
		UIPackage.AddPackage("UI/ForemanUI");
		ForemanUI.ForemanUIBinder.BindAll();
		modal = true;
		mainNode = ForemanUI.ForemanNode.CreateInstance();
		mainNode.mantoId = mantoId;
		contentPane = mainNode;
		mainNode.Reload();
		mainNode.closeButton.onClick.Add(() => PopupManager.Instance.HideWindow(this));
	}
}
