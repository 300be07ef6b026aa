/*
 * Decides whether the cowboy-skill speed-up guide step may start. It re-checks when a foreman
 * cooldown is reported, when the education tab changes or when the player returns home. One key
 * ties the three registrations to their removals in ClearNotification. CheckTrigger resets
 * Triggered and returns early on any unmet gate.
 */
using UnityEngine;
using GameLib.NotificationCenter;


public class CheckCanSpeedupCowboySkillTrigger : GuideTrigger
{
    private const string CheckCanSpeedupCowboySkillTriggerKey = "CheckCanSpeedupCowboySkillTrigger";

    public CheckCanSpeedupCowboySkillTrigger()
    {
        var center = NotificationCenter.Default;

        center.Register("GuideTriggerForemanCooldownNotification", CheckCanSpeedupCowboySkillTriggerKey, CowboySkillEvent);
        center.Register("EducationTabChangeNotification", CheckCanSpeedupCowboySkillTriggerKey, CowboySkillEvent);
        center.Register("BackHomeGuideCheckNotification", CheckCanSpeedupCowboySkillTriggerKey, CowboySkillEvent);
    }

    private void CowboySkillEvent(NotificationMessage msg)
    {
        CheckCanOperation();
    }

    protected override void ClearNotification()
    {
        var center = NotificationCenter.Default;
        center.RemoveRegister("GuideTriggerForemanCooldownNotification", CheckCanSpeedupCowboySkillTriggerKey, CowboySkillEvent);
        center.RemoveRegister("EducationTabChangeNotification", CheckCanSpeedupCowboySkillTriggerKey, CowboySkillEvent);
        center.RemoveRegister("BackHomeGuideCheckNotification", CheckCanSpeedupCowboySkillTriggerKey, CowboySkillEvent);
    }

    protected override void CheckTrigger()
    {
        this.Triggered = false;

        if (EducationUI.EducationNode.educationNode == null)
            return;

        IPopupWindow topWindow = SingletonData<PopupManager>.Instance.GetTopWindow();
        if (null != topWindow)
            return;

        // The step is tied to the tab named in the guide config, so on any other tab it stays off
        // even if a foreman is cooling down.
        string focusTab = this.GuideConfig.Trigger.TabName;
        if (focusTab != EducationUI.EducationNode.educationNode.page.selectedPage)
            return;

        // The skill refresh system must be unlocked before the speed-up step can be offered.
        if (!DataHandler<UnlockSystemDataHandler>.Instance.isSystemUnlocked("foremanSkillRefresh"))
            return;

        // Needs a foreman in a manto that is currently on cooldown; null means there is nothing to
        // speed up.
        ForemanData cooldownForeman = DataHandler<ForemanDataHandler>.Instance.GetCooldownForemanInManto();
        if (null == cooldownForeman)
            return;

        this.Triggered = true;
        return;
    }
}
