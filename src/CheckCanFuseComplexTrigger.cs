/*
 * Decides whether the fuse-complex guide step may start, and re-runs the check whenever the player
 * returns home or switches education tabs. The constructor registers both notifications under one
 * key, and ClearNotification removes the same pairs. Each event goes through the inherited
 * CheckCanOperation. CheckTrigger resets Triggered and stops at the first unmet condition, so any
 * early return leaves it false.
 */
using UnityEngine;
using GameLib.NotificationCenter;


public class CheckCanFuseComplexTrigger : GuideTrigger
{
    private const string CheckCanFuseComplexTriggerKey = "CheckCanFuseComplexTrigger";

    public CheckCanFuseComplexTrigger()
    {
        var center = NotificationCenter.Default;

        center.Register("BackHomeGuideCheckNotification", CheckCanFuseComplexTriggerKey, RecheckEvent);
        center.Register("EducationTabChangeNotification", CheckCanFuseComplexTriggerKey, RecheckEvent);
    }

    private void RecheckEvent(NotificationMessage msg)
    {
        CheckCanOperation();
    }

    protected override void ClearNotification()
    {
        var center = NotificationCenter.Default;
        center.RemoveRegister("BackHomeGuideCheckNotification", CheckCanFuseComplexTriggerKey, RecheckEvent);
        center.RemoveRegister("EducationTabChangeNotification", CheckCanFuseComplexTriggerKey, RecheckEvent);
    }

    protected override void CheckTrigger()
    {
        this.Triggered = false;

        if (EducationUI.EducationNode.educationNode == null)
            return;

        if (!GlobalController.Instance.IsEduScene())
            return;

        IPopupWindow topWindow = SingletonData<PopupManager>.Instance.GetTopWindow();
        if (null != topWindow)
            return;

        if (EducationUI.EducationNode.educationNode.page.selectedPage != "trade")
            return;

        int currentUserLevel = DataHandler<UserDataHandler>.Instance.GameUserData.userLevel;
        int levelTrigger = this.GuideConfig.Trigger.UserLevel;
        // The level must match exactly: with a configured level of 5, a player at level 6 never
        // triggers this step.
        if (currentUserLevel != levelTrigger)
            return;

        // Any completed related guide blocks the step, while an empty list blocks nothing.
        Google.Protobuf.Collections.RepeatedField<int> guids = this.GuideConfig.RelevanceIds;
        foreach (int id in guids)
        {
            bool finish = DataHandler<GuideDataHandler>.Instance.GetGuideComplete(id);
            if (finish)
                return;
        }

        // Together with the earlier "trade" check, this passes only when the configured tab name
        // is also "trade".
        string triggerTabName = this.GuideConfig.Trigger.TabName;
        this.Triggered = EducationUI.EducationNode.educationNode.page.selectedPage == triggerTabName;
        return;
    }
}
