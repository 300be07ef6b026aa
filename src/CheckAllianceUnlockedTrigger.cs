/*
 * Guide trigger re-checked on three notifications: the unlock-system, back-home and education
 * tab-change ones. All three route to TabChangeEvent under one key, and ClearNotification removes
 * all three. CheckTrigger fires when the education node exists, no popup is on top, and both the
 * matesTab and alliance systems are unlocked.
 */
using EducationUI;
public class CheckAllianceUnlockedTrigger : GuideTrigger 
{
	private const string CheckAllianceUnlockedTriggerKey = "CheckAllianceUnlockedTrigger";
	public CheckAllianceUnlockedTrigger()
	{
		GameLib.NotificationCenter.NotificationCenter.Default.Register("GuideUnlockSystemNotification", CheckAllianceUnlockedTriggerKey, TabChangeEvent);
		GameLib.NotificationCenter.NotificationCenter.Default.Register("BackHomeGuideCheckNotification", CheckAllianceUnlockedTriggerKey, TabChangeEvent);
		GameLib.NotificationCenter.NotificationCenter.Default.Register("EducationTabChangeNotification", CheckAllianceUnlockedTriggerKey, TabChangeEvent);
	}

	private void TabChangeEvent(GameLib.NotificationCenter.NotificationMessage msg)
	{
		CheckCanOperation();
	}

	protected override void ClearNotification()
	{
		GameLib.NotificationCenter.NotificationCenter.Default.RemoveRegister("GuideUnlockSystemNotification", CheckAllianceUnlockedTriggerKey, TabChangeEvent);
		GameLib.NotificationCenter.NotificationCenter.Default.RemoveRegister("BackHomeGuideCheckNotification", CheckAllianceUnlockedTriggerKey, TabChangeEvent);
		GameLib.NotificationCenter.NotificationCenter.Default.RemoveRegister("EducationTabChangeNotification", CheckAllianceUnlockedTriggerKey, TabChangeEvent);
	}

	protected override void CheckTrigger()
	{
		// Triggered is reset first, so every early return below leaves the trigger off.
		base.Triggered = false;
		if (EducationNode.educationNode == null)
		{
			return;
		}
		IPopupWindow topWindow = SingletonData<PopupManager>.Instance.GetTopWindow();
		if (topWindow != null)
		{
			return;
		}
		// matesTab is checked before alliance. While matesTab is locked, the result stays false
		// whatever alliance reports.
		if (!DataHandler<UnlockSystemDataHandler>.Instance.isSystemUnlocked("matesTab", null))
		{
			return;
		}
		base.Triggered = DataHandler<UnlockSystemDataHandler>.Instance.isSystemUnlocked("alliance", null);
	}
}
