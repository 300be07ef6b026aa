/*
 * Holds several guide triggers that each watch one or more notifications and decide whether their
 * guide step may start. Every class follows the same cycle: the constructor registers handlers
 * under a class-specific key, and the handler calls the inherited CheckCanOperation. CheckTrigger
 * sets Triggered, and ClearNotification removes the exact name, key and handler triples that were
 * registered. CheckTrigger always sets Triggered to false first, so every early return leaves the
 * step off. Most triggers refuse while a popup window is on top; the battle-end and upgrade-tier
 * ones do not check for popups.
 */
using System;
using System.Linq;
using UnityEngine;
using GameLib.NotificationCenter;

/// <summary>
/// Fires when a foreman in a manto can be upgraded, enough kinds of food are in stock and the
/// shortcut-upgrade system is unlocked. It re-checks on system unlocks, at the end of the manto
/// unlock animation and on tab changes.
/// </summary>
public class CheckCanUpgradeCowboyTrigger : GuideTrigger
{
    private const string CheckCanUpgradeCowboyTriggerKey = "CheckCanUpgradeCowboyTrigger";

    public CheckCanUpgradeCowboyTrigger()
    {
        var center = NotificationCenter.Default;

        center.Register("GuideUnlockSystemNotification", CheckCanUpgradeCowboyTriggerKey, mantoUnlockEvent);
        center.Register("GuideStepInMantoUnlockAniEndNotification", CheckCanUpgradeCowboyTriggerKey, mantoUnlockEvent);
        center.Register("EducationTabChangeNotification", CheckCanUpgradeCowboyTriggerKey, mantoUnlockEvent);
    }

    private void mantoUnlockEvent(NotificationMessage msg)
    {
        CheckCanOperation();
    }

    /// <summary>
    /// The removal order differs from the registration order, which is fine because each triple is
    /// removed on its own.
    /// </summary>
    protected override void ClearNotification()
    {
        var center = NotificationCenter.Default;
        center.RemoveRegister("GuideUnlockSystemNotification", CheckCanUpgradeCowboyTriggerKey, mantoUnlockEvent);
        center.RemoveRegister("EducationTabChangeNotification", CheckCanUpgradeCowboyTriggerKey, mantoUnlockEvent);
        center.RemoveRegister("GuideStepInMantoUnlockAniEndNotification", CheckCanUpgradeCowboyTriggerKey, mantoUnlockEvent);
    }

    protected override void CheckTrigger()
    {
        this.Triggered = false;

        if (EducationUI.EducationNode.educationNode == null)
            return;

        IPopupWindow topWindow = SingletonData<PopupManager>.Instance.GetTopWindow();
        if (null != topWindow)
            return;

        int mantoId = this.GuideConfig.Trigger.MantoId;
        // A null result means no foreman in a manto is ready to upgrade, so the step waits.
        ForemanData canUpgradeForeman = DataHandler<ForemanDataHandler>.Instance.getInMantoCanUpgradeForeman();
        if (canUpgradeForeman == null)
            return;

        int needFoodCount = this.GuideConfig.Trigger.FoodCount;
        // The filter counts food entries with a positive count, not the summed amount. For
        // example, entries with counts 5, 0 and 2 give 2, which meets a FoodCount of 2 but not 3.
        if (DataHandler<FoodDataHandler>.Instance.GetFoodDatas(x => x.Count > 0).Count < needFoodCount)
            return;

        // With every other gate passed, the unlock state of "shortcutUpgradeCowboy" is the final
        // answer.
        this.Triggered = DataHandler<UnlockSystemDataHandler>.Instance.isSystemUnlocked("shortcutUpgradeCowboy");
        return;
    }
}

/// <summary>
/// Fires after a battle on the configured stage ends, provided the "bag" system is unlocked. It
/// checks neither the education node nor popups.
/// </summary>
public class BattleEndDevelopCowboyTrigger : GuideTrigger
{
    private const string BattleEndDevelopCowboyTriggerKey = "BattleEndDevelopCowboyTrigger";

    /// <summary>
    /// Holds the stage id from the most recent battle-end message. It persists between messages,
    /// and CheckTrigger only compares it and never resets it.
    /// </summary>
    private int _stageId;

    public BattleEndDevelopCowboyTrigger()
    {
        var center = NotificationCenter.Default;

        center.Register("GuideBattleEndDevelopCowboyNotification", BattleEndDevelopCowboyTriggerKey, BattleEndEvent);
    }

    private void BattleEndEvent(NotificationMessage msg)
    {
        // The stage is stored before CheckCanOperation runs because CheckTrigger reads it from
        // this field, not from the message.
        _stageId = ObjectConvert.toInt(msg.UserInfo, 0);
        CheckCanOperation();
    }

    protected override void ClearNotification()
    {
        var center = NotificationCenter.Default;
        center.RemoveRegister("GuideBattleEndDevelopCowboyNotification", BattleEndDevelopCowboyTriggerKey, BattleEndEvent);
    }

    protected override void CheckTrigger()
    {
        this.Triggered = false;

        int triggerStageId = this.GuideConfig.Trigger.StageId;
        // A message whose stage differs from the configured one leaves the step off, so only the
        // configured stage's battle end can start it.
        if (_stageId != triggerStageId)
            return;

        this.Triggered = DataHandler<UnlockSystemDataHandler>.Instance.isSystemUnlocked("bag");
        return;
    }
}

/// <summary>
/// Fires whenever the cowboy tier-upgrade window notification arrives and an education node exists.
/// Unlike its siblings, it does not look for an open popup.
/// </summary>
public class CheckUpgradeTierTrigger : GuideTrigger
{
    private const string CheckUpgradeTierTriggerKey = "CheckUpgradeTierTrigger";

    public CheckUpgradeTierTrigger()
    {
        var center = NotificationCenter.Default;

        center.Register("GuideCowboyUpgradeTierWindowNotification", CheckUpgradeTierTriggerKey, UpgradeTierEvent);
    }

    protected override void ClearNotification()
    {
        var center = NotificationCenter.Default;
        center.RemoveRegister("GuideCowboyUpgradeTierWindowNotification", CheckUpgradeTierTriggerKey, UpgradeTierEvent);
    }

    private void UpgradeTierEvent(NotificationMessage msg)
    {
        CheckCanOperation();
    }

    protected override void CheckTrigger()
    {
        this.Triggered = false;

        if (EducationUI.EducationNode.educationNode == null)
            return;

        // No other condition is checked, so every such notification with a live education node
        // sets Triggered.
        this.Triggered = true;
        return;
    }
}

/// <summary>
/// Fires once the "caveOfTrials" system is unlocked. It re-checks on system unlocks and on
/// returning home rather than on tab changes, so it does not depend on which tab is open.
/// </summary>
public class CheckCaveTrialUnlockTrigger : GuideTrigger
{
    private const string CheckCaveTrialUnlockTriggerKey = "CheckCaveTrialUnlockTrigger";

    public CheckCaveTrialUnlockTrigger()
    {
        var center = NotificationCenter.Default;

        center.Register("GuideUnlockSystemNotification", CheckCaveTrialUnlockTriggerKey, RecheckEvent);
        center.Register("BackHomeGuideCheckNotification", CheckCaveTrialUnlockTriggerKey, RecheckEvent);
    }

    private void RecheckEvent(NotificationMessage msg)
    {
        CheckCanOperation();
    }

    protected override void ClearNotification()
    {
        var center = NotificationCenter.Default;
        center.RemoveRegister("GuideUnlockSystemNotification", CheckCaveTrialUnlockTriggerKey, RecheckEvent);
        center.RemoveRegister("BackHomeGuideCheckNotification", CheckCaveTrialUnlockTriggerKey, RecheckEvent);
    }

    protected override void CheckTrigger()
    {
        this.Triggered = false;

        if (EducationUI.EducationNode.educationNode == null)
            return;

        IPopupWindow topWindow = SingletonData<PopupManager>.Instance.GetTopWindow();
        if (null != topWindow)
            return;

        this.Triggered = DataHandler<UnlockSystemDataHandler>.Instance.isSystemUnlocked("caveOfTrials");
        return;
    }
}

/// <summary>
/// Fires once the "westShop" system is unlocked, checked on tab changes, on returning home and on
/// system unlocks. Any tab will do, but no popup may be on top.
/// </summary>
public class CheckChangeToWestShopTrigger : GuideTrigger
{
    private const string CheckChangeToWestShopTriggerKey = "CheckChangeToWestShopTrigger";

    public CheckChangeToWestShopTrigger()
    {
        var center = NotificationCenter.Default;

        center.Register("EducationTabChangeNotification", CheckChangeToWestShopTriggerKey, ChangeToWestShopEvent);
        center.Register("BackHomeGuideCheckNotification", CheckChangeToWestShopTriggerKey, ChangeToWestShopEvent);
        center.Register("GuideUnlockSystemNotification", CheckChangeToWestShopTriggerKey, ChangeToWestShopEvent);
    }

    private void ChangeToWestShopEvent(NotificationMessage msg)
    {
        CheckCanOperation();
    }

    protected override void ClearNotification()
    {
        var center = NotificationCenter.Default;
        center.RemoveRegister("EducationTabChangeNotification", CheckChangeToWestShopTriggerKey, ChangeToWestShopEvent);
        center.RemoveRegister("BackHomeGuideCheckNotification", CheckChangeToWestShopTriggerKey, ChangeToWestShopEvent);
        center.RemoveRegister("GuideUnlockSystemNotification", CheckChangeToWestShopTriggerKey, ChangeToWestShopEvent);
    }

    protected override void CheckTrigger()
    {
        this.Triggered = false;

        if (EducationUI.EducationNode.educationNode == null)
            return;

        IPopupWindow topWindow = SingletonData<PopupManager>.Instance.GetTopWindow();
        if (null != topWindow)
            return;

        this.Triggered = DataHandler<UnlockSystemDataHandler>.Instance.isSystemUnlocked("westShop");
        return;
    }
}

/// <summary>
/// Fires after a completed trade that was flagged as a super order, when the trade tab is open and
/// no popup is showing.
/// </summary>
public class CheckCompleteSuperOrderTrigger : GuideTrigger
{
    private const string CheckCompleteSuperOrderTriggerKey = "CheckCompleteSuperOrderTrigger";

    public CheckCompleteSuperOrderTrigger()
    {
        var center = NotificationCenter.Default;

        center.Register("CompleteTradeResult", CheckCompleteSuperOrderTriggerKey, CompleteTradeResultEvent);
    }

    private void CompleteTradeResultEvent(NotificationMessage msg)
    {
        GameHTTP.WebSocketRequest request = msg.Source as GameHTTP.WebSocketRequest;
        // The request's user data carries the super-order flag. Ordinary trades never reach
        // CheckCanOperation, so only super orders can start this step.
        bool isSuper = ObjectConvert.toBool(request.userData, false);
        if (isSuper)
        {
            CheckCanOperation();
        }
    }

    protected override void ClearNotification()
    {
        var center = NotificationCenter.Default;
        center.RemoveRegister("CompleteTradeResult", CheckCompleteSuperOrderTriggerKey, CompleteTradeResultEvent);
    }

    protected override void CheckTrigger()
    {
        this.Triggered = false;
        if (EducationUI.EducationNode.educationNode == null)
            return;

        if (EducationUI.EducationNode.educationNode.page.selectedPage != "trade")
            return;

        IPopupWindow topWindow = SingletonData<PopupManager>.Instance.GetTopWindow();
        if (null != topWindow)
            return;

        this.Triggered = true;
        return;
    }
}

/// <summary>
/// Fires when the "decoration" system is unlocked while the "weapon" tab is open and no popup is
/// showing. It listens to four notifications, including the end of a tab unlock animation, so the
/// check runs again once that animation finishes.
/// </summary>
public class CheckDecorationUnlockedTrigger : GuideTrigger
{
    private const string CheckDecorationUnlockedTriggerKey = "CheckDecorationUnlockedTrigger";

    public CheckDecorationUnlockedTrigger()
    {
        var center = NotificationCenter.Default;

        center.Register("GuideUnlockSystemNotification", CheckDecorationUnlockedTriggerKey, TabChangeEvent);
        center.Register("BackHomeGuideCheckNotification", CheckDecorationUnlockedTriggerKey, TabChangeEvent);
        center.Register("EducationTabChangeNotification", CheckDecorationUnlockedTriggerKey, TabChangeEvent);
        center.Register("EducationTabUnlcokAnimationEndNotification", CheckDecorationUnlockedTriggerKey, TabChangeEvent);
    }

    private void TabChangeEvent(NotificationMessage msg)
    {
        CheckCanOperation();
    }

    protected override void ClearNotification()
    {
        var center = NotificationCenter.Default;
        // Each removal repeats the exact notification string used in the constructor, so a renamed
        // string must change in both places.
        center.RemoveRegister("EducationTabUnlcokAnimationEndNotification", CheckDecorationUnlockedTriggerKey, TabChangeEvent);
        center.RemoveRegister("GuideUnlockSystemNotification", CheckDecorationUnlockedTriggerKey, TabChangeEvent);
        center.RemoveRegister("BackHomeGuideCheckNotification", CheckDecorationUnlockedTriggerKey, TabChangeEvent);
        center.RemoveRegister("EducationTabChangeNotification", CheckDecorationUnlockedTriggerKey, TabChangeEvent);
    }

    protected override void CheckTrigger()
    {
        this.Triggered = false;

        if (EducationUI.EducationNode.educationNode == null)
            return;

        if (EducationUI.EducationNode.educationNode.page.selectedPage != "weapon")
            return;

        IPopupWindow topWindow = SingletonData<PopupManager>.Instance.GetTopWindow();
        if (null != topWindow)
            return;

        this.Triggered = DataHandler<UnlockSystemDataHandler>.Instance.isSystemUnlocked("decoration");
        return;
    }
}

/// <summary>
/// Fires when the exchange unlock animation begins, provided the trade tab shows its "order" view,
/// no popup is open, no related guide is complete, and the trade data reports the exchange as
/// unlocked.
/// </summary>
public class CheckExchangeUnlockedTrigger : GuideTrigger
{
    private const string CheckExchangeUnlockedTriggerKey = "CheckExchangeUnlockedTrigger";

    public CheckExchangeUnlockedTrigger()
    {
        var center = NotificationCenter.Default;

        center.Register("GuideUnlockExchangeAniBeginNotification", CheckExchangeUnlockedTriggerKey, ExchangeAniBeginEvent);
    }

    private void ExchangeAniBeginEvent(NotificationMessage msg)
    {
        CheckCanOperation();
    }

    protected override void ClearNotification()
    {
        var center = NotificationCenter.Default;
        center.RemoveRegister("GuideUnlockExchangeAniBeginNotification", CheckExchangeUnlockedTriggerKey, ExchangeAniBeginEvent);
    }

    protected override void CheckTrigger()
    {
        this.Triggered = false;
        if (EducationUI.EducationNode.educationNode == null)
            return;

        if (EducationUI.EducationNode.educationNode.page.selectedPage != "trade")
            return;

        // Being on the trade tab is not enough, because the trade node's type must also be
        // "order".
        if (EducationUI.EducationNode.educationNode.tradeNode.type != "order")
            return;

        IPopupWindow topWindow = SingletonData<PopupManager>.Instance.GetTopWindow();
        if (null != topWindow)
            return;

        Google.Protobuf.Collections.RepeatedField<int> guids = this.GuideConfig.RelevanceIds;
        // Any finished related guide stops the step, while an empty list lets the check continue.
        foreach (int id in guids)
        {
            bool finish = DataHandler<GuideDataHandler>.Instance.GetGuideComplete(id);
            if (finish)
                return;
        }

        this.Triggered = DataHandler<TradeDataHandler>.Instance.isExchangeUnlocked();
        return;
    }
}
