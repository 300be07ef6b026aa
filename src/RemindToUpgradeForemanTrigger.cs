/*
 * Decides whether to prompt the player to upgrade a deployed foreman with ore, rechecked on the
 * matching guide-step notification. CheckTrigger passes UI gates (education node, no IPopupWindow,
 * manto page, no drag) and then a user-level gate. It then looks for a deployed foreman below max
 * level that has upgrade options. It also requires the configured MantoId area not yet activated
 * and the shortcutUpgradeCowboy system unlocked.
 */
using System.Linq;
using EducationAnimation;
using EducationUI;
using FairyGUI;
using GameLib.NotificationCenter;
using UnityEngine;

public class RemindToUpgradeForemanTrigger : GuideTrigger
{
    private const string RemindUpgradeForemanTriggerKey = "RemindUpgradeForemanTrigger";

    public RemindToUpgradeForemanTrigger()
    {
        NotificationCenter.Default.Register(EducationNotificationKey.GuideStepInRemindToUpgradeForemanNotification, RemindUpgradeForemanTriggerKey, RemindToUpgradeEvent);
    }

    private void RemindToUpgradeEvent(NotificationMessage msg)
    {
        CheckCanOperation();
    }

    protected override void ClearNotification()
    {
        NotificationCenter.Default.RemoveRegister(EducationNotificationKey.GuideStepInRemindToUpgradeForemanNotification, RemindUpgradeForemanTriggerKey, RemindToUpgradeEvent);
    }

    protected override void CheckTrigger()
    {
        Triggered = false;

        if (EducationNode.educationNode == null)
            return;

        var topWindow = GRoot.inst.GetTopWindow() as IPopupWindow;
        if (topWindow != null) //存在弹窗
            return;

        if (EducationNode.educationNode.page.selectedPage != EducationNode.PAGE_MANTO)
            return;

        if (ScrollPane.draggingPane == EducationNode.educationNode.currentList.scrollPane)
            return;

        //矿工找到可以使用矿石升级的
        var rank = GuideConfig.Trigger.Level;
        var exp = GuideConfig.Trigger.Exp;

        var userData = DataHandler<UserDataHandler>.Instance.GameUserData;
        // && binds tighter than ||, so it blocks below Level, or at exactly Level with shown Exp
        // under Exp; with Level 5 and Exp 100, level 4 or level 5 at 80 exp blocks, while level 5
        // at 100 or level 6 passes.
        if (userData.userLevel < rank || userData.userLevel == rank && DataHandler<ResourceDataHandler>.Instance.GetCacheData(ResourceId.Exp).ShowCount < exp)
        {
            return;
        }

        var foremans = DataHandler<ForemanDataHandler>.Instance.GetForemanList(x => !(x.MantoId == 0)); //已上场的矿工
        if (foremans.Count <= 0)
            return;

        // Orders by Grade descending, then Level descending for ties; the order only sets which
        // foreman is tested first, since any match sets the same flag.
        foremans.Sort((x, y) =>
        {
            var score = -x.Grade.CompareTo(y.Grade);
            if (score == 0)
                score = -x.Level.CompareTo(y.Level);
            return score;
        });

        bool canUpgrade = false;

        foreach (var foreman in foremans)
        {
            var levelUpDict = DataHandler<ForemanDataHandler>.Instance.getCanUpgradeLevelEatFoodDict(foreman.Id);
            // A foreman counts when it is not at max level and its upgrade dictionary is not null
            // by the isNull check.
            if (!foreman.IsMaxLevel && !levelUpDict.isNull())
            {
                canUpgrade = true;
                break;
            }
        }

        if (!canUpgrade)
            return;

        //当前矿工所在矿区未解锁
        var mantoId = GuideConfig.Trigger.MantoId;
        var mantoDatas = DataHandler<MantoDataHandler>.Instance.ActivatedMantoDatas;
        // Returns once the configured MantoId is among activated areas, so the prompt appears only
        // before that area opens.
        foreach (var mantoData in mantoDatas)
        {
            if (mantoData.id == mantoId)
            {
                return;
            }
        }

        // The unlock check comes after the data checks, so all earlier conditions must hold too.
        if (!DataHandler<UnlockSystemDataHandler>.Instance.isSystemUnlocked("shortcutUpgradeCowboy"))
            return;

        Triggered = true;
    }
}
