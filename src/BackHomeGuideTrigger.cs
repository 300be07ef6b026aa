/*
 * Guide trigger re-checked on each BackHomeGuideCheckNotification; the constructor registers it
 * under its key and ClearNotification removes that same registration. CheckTrigger passes only in
 * the education scene, with the education node present and no popup on top.
 */
using EducationUI;
public class BackHomeGuideTrigger : GuideTrigger 
{
	private const string BackHomeGuideTriggerKey = "BackHomeGuideTrigger";
	public BackHomeGuideTrigger()
	{
		GameLib.NotificationCenter.NotificationCenter.Default.Register("BackHomeGuideCheckNotification", BackHomeGuideTriggerKey, BackHomeEvent);
	}

	private void BackHomeEvent(GameLib.NotificationCenter.NotificationMessage msg)
	{
		CheckCanOperation();
	}

	protected override void ClearNotification()
	{
		GameLib.NotificationCenter.NotificationCenter.Default.RemoveRegister("BackHomeGuideCheckNotification", BackHomeGuideTriggerKey, BackHomeEvent);
	}

	protected override void CheckTrigger()
	{
		base.Triggered = false;
		if (EducationNode.educationNode == null)
		{
			return;
		}
		if (!GlobalController.Instance.IsEduScene())
		{
			return;
		}
		IPopupWindow topWindow = SingletonData<PopupManager>.Instance.GetTopWindow();
		if (topWindow != null)
		{
			return;
		}
		string tabName = base.GuideConfig.Trigger.TabName;
		// TabName "anything" matches any page. Any other value must equal the selected page, so
		// "trade" passes only while the trade tab is selected.
		if (tabName == "anything")
		{
			base.Triggered = true;
		}
		else
		{
			base.Triggered = (EducationNode.educationNode.page.selectedPage == tabName);
		}
	}
}
