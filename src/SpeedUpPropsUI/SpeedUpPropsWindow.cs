using FairyGUI;

/// <summary>
/// The speed-up props window (SpeedUpPropsNode), opened from the top bar's speed-up button.
/// </summary>
public class SpeedUpPropsWindow : Window, IPopupWindow
{
	public SpeedUpPropsUI.SpeedUpPropsNode mainNode;

	public string ResourceName
	{
		get { return "SpeedUpPropsNode"; }
	}

	public GComponent MainNode
	{
		get { return mainNode; }
	}

	public SpeedUpPropsWindow()
	{
		UIPackage.AddPackage("UI/SpeedUpPropsUI");
		SpeedUpPropsUI.SpeedUpPropsUIBinder.BindAll();
		modal = true;
		mainNode = SpeedUpPropsUI.SpeedUpPropsNode.CreateInstance();
		contentPane = mainNode;
		mainNode.closeButton.onClick.Add(() => PopupManager.Instance.HideWindow(this));
	}

	/// <summary>
	/// The cell of the prop, or of the first prop when propsId is 0; null when there is none.
	/// </summary>
	public SpeedUpPropsUI.SpeedUpPropsCellNode GetCellNode(int propsId = 0)
	{
		for (int i = 0; i < mainNode.list.numChildren; i++)
		{
			var cell = mainNode.list.GetChildAt(i) as SpeedUpPropsUI.SpeedUpPropsCellNode;
			if (cell != null && (propsId == 0 || cell.propsId == propsId))
			{
				return cell;
			}
		}
		return null;
	}
}
