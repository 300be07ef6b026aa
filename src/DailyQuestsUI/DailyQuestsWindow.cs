/*
 * A modal popup whose constructor writes every daily quest into one label, one line each; nothing
 * refreshes it afterwards.
 */
using FairyGUI;

/// <summary>
/// Today's quests with how far each has come.
/// </summary>
public class DailyQuestsWindow : Window, IPopupWindow
{
	public DailyQuestsUI.DailyQuestsNode mainNode;

	public string ResourceName
	{
		get { return "DailyQuestsWindow"; }
	}

	public GComponent MainNode
	{
		get { return mainNode; }
	}

	public DailyQuestsWindow()
	{
		UIPackage.AddPackage("UI/DailyQuestsUI");
		// Binding must come before CreateInstance, or the created object is not a DailyQuestsNode
		// and the cast fails.
		DailyQuestsUI.DailyQuestsUIBinder.BindAll();
		modal = true;
		mainNode = DailyQuestsUI.DailyQuestsNode.CreateInstance();
		contentPane = mainNode;
		string text = string.Empty;
		foreach (var quest in DataHandler<DailyQuestsDataHandler>.Instance.GetQuests())
		{
			// A quest {key: "win", progress: 2, count: 5} gives the localized "quest_win" text
			// followed by ": 2/5".
			text += string.Format("{0}: {1}/{2}\n", Common.LocalizedStringForKey("quest_" + quest.stringValue("key", null)), quest.intValue("progress", 0), quest.intValue("count", 0));
		}
		mainNode.questsLabel.text = text;
		mainNode.closeButton.onClick.Add(() => PopupManager.Instance.HideWindow(this));
	}
}
