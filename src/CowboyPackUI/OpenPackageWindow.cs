using FairyGUI;
using GameLib.NotificationCenter;
using EducationUI;

/// <summary>
/// The pieces that an opened card pack gave, until its close button.
/// </summary>
public class OpenPackageWindow : Window, IPopupWindow
{
	public CowboyPackUI.OpenPackageNode mainNode;

	public string ResourceName
	{
		get { return "OpenPackageWindow"; }
	}

	public GComponent MainNode
	{
		get { return mainNode; }
	}

	/// <summary>
	/// The window alone, for a package that is opened in it (openPackageBtn).
	/// </summary>
	protected OpenPackageWindow()
	{
		UIPackage.AddPackage("UI/CowboyPackUI");
		CowboyPackUI.CowboyPackUIBinder.BindAll();
		modal = true;
		mainNode = CowboyPackUI.OpenPackageNode.CreateInstance();
		contentPane = mainNode;
	}

	public OpenPackageWindow(CowboyPackageData package) : this()
	{
		string content = string.Empty;
		foreach (var pair in package.Pieces)
		{
			content += Common.LocalizedStringForKey("cowboy_piece_" + pair.Key) + " x" + pair.Value + "\n";
		}
		mainNode.contentLabel.text = content;
		mainNode.closeButton.onClick.Add(() => PopupManager.Instance.HideWindow(this));
	}

	protected override void OnShown()
	{
		NotificationCenter.Default.Post(EducationNotificationKey.GuideStepSecondPieceRewardShowNotification, this, null);
	}
}
