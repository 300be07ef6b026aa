/*
 * Builds a modal popup of the order's "contributions" map, one "key: amount" line each. It adds no
 * package and binds nothing, so it relies on TrainOrdersWindow having done both.
 */
using System.Collections.Generic;
using FairyGUI;

/// <summary>
/// What each member has brought to one train order.
/// </summary>
public class ContributionsWindow : Window, IPopupWindow
{
	public TrainOrdersUI.ContributionsNode mainNode;

	public string ResourceName
	{
		get { return "ContributionsWindow"; }
	}

	public GComponent MainNode
	{
		get { return mainNode; }
	}

	public ContributionsWindow(Dictionary<string, object> order)
	{
		modal = true;
		mainNode = TrainOrdersUI.ContributionsNode.CreateInstance();
		contentPane = mainNode;
		string text = string.Empty;
		// A missing or non-dictionary value gives no lines; {"a": 3, "b": "2"} shows "a: 3" and
		// "b: 2".
		foreach (var pair in order.dictionaryValue("contributions", null) ?? new Dictionary<string, object>())
		{
			text += pair.Key + ": " + ObjectConvert.toInt(pair.Value) + "\n";
		}
		mainNode.contributionsLabel.text = text;
		mainNode.closeButton.onClick.Add(() => PopupManager.Instance.HideWindow(this));
	}
}
