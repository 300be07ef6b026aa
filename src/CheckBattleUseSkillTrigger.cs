/*
 * Guide trigger re-checked on GuideCheckTriggerUseSkillNotification, registered in the constructor
 * and removed in ClearNotification. It passes only when the topmost popup is a BattleWindow.
 */
using Battle;
public class CheckBattleUseSkillTrigger : GuideTrigger 
{
	private const string CheckBattleUseSkillTriggerKey = "CheckBattleUseSkillTrigger";
	public CheckBattleUseSkillTrigger()
	{
		GameLib.NotificationCenter.NotificationCenter.Default.Register("GuideCheckTriggerUseSkillNotification", CheckBattleUseSkillTriggerKey, triggrtEvent);
	}

	private void triggrtEvent(GameLib.NotificationCenter.NotificationMessage msg)
	{
		// Calls the battle variant CheckBattleCanOperation, where the other triggers here call
		// CheckCanOperation.
		CheckBattleCanOperation();
	}

	protected override void ClearNotification()
	{
		GameLib.NotificationCenter.NotificationCenter.Default.RemoveRegister("GuideCheckTriggerUseSkillNotification", CheckBattleUseSkillTriggerKey, triggrtEvent);
	}

	protected override void CheckTrigger()
	{
		base.Triggered = false;
		BattleWindow battleWindow = SingletonData<PopupManager>.Instance.GetTopWindow() as BattleWindow;
		if (battleWindow == null)
		{
			return;
		}
		base.Triggered = true;
	}
}
