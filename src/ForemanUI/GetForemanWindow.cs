/*
 * Builds the modal popup that shows a hired foreman, titled with the foreman's id.
 */
using FairyGUI;

/// <summary>
/// Shows the foreman just hired (GetForemanNode) until its OK button.
/// </summary>
public class GetForemanWindow : Window, IPopupWindow
{
	public ForemanUI.GetForemanNode mainNode;

	public string ResourceName
	{
		get { return "GetForemanNode"; }
	}

	public GComponent MainNode
	{
		get { return mainNode; }
	}

	public GetForemanWindow(ForemanData foreman)
	{
		// CreateInstance's cast to GetForemanNode needs the package added and bound first.
		UIPackage.AddPackage("UI/ForemanUI");
		ForemanUI.ForemanUIBinder.BindAll();
		modal = true;
		mainNode = ForemanUI.GetForemanNode.CreateInstance();
		contentPane = mainNode;
		mainNode.title.text = Common.LocalizedStringForKey("manto_foreman") + " " + foreman.Id;
		// The OK button asks PopupManager to hide this window.
		mainNode.okBtn.onClick.Add(() => PopupManager.Instance.HideWindow(this));
	}
}
