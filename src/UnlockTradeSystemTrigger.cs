/*
 * Decides whether the trade-tab unlock guide can start, rechecked on the unlock-trade-tab guide
 * notification. With the education node present and no popup, it fires when enough ore is
 * collected or an area at or above the configured MantoId is active. Even then, it fires only if
 * the tradeTab system is unlocked.
 */
using EducationAnimation;
using EducationUI;
using FairyGUI;
using GameLib.NotificationCenter;
using UnityEngine;

public class UnlockTradeSystemTrigger : GuideTrigger
{
    private const string UnlockTradeSystemTriggerKey = "UnlockTradeSystemTrigger";

    public UnlockTradeSystemTrigger()
    {
        NotificationCenter.Default.Register(EducationNotificationKey.GuideStepUnlockTradeTabNotification, UnlockTradeSystemTriggerKey, OreDataReloadEvent);
    }

    private void OreDataReloadEvent(NotificationMessage msg)
    {
        CheckCanOperation();
    }

    protected override void ClearNotification()
    {
        NotificationCenter.Default.RemoveRegister(EducationNotificationKey.GuideStepUnlockTradeTabNotification, UnlockTradeSystemTriggerKey, OreDataReloadEvent);
    }

    protected override void CheckTrigger()
    {
        Triggered = false;

        if (EducationNode.educationNode == null)
            return;

        var topWindow = PopupManager.Instance.GetTopWindow();
        if (topWindow != null) //存在弹窗
            return;

        //完成了上份任务矿区
        var mantoId = GuideConfig.Trigger.MantoId;
        var nextActiveManto = DataHandler<MantoDataHandler>.Instance.ActivatedMantoDatas.Find(x => x.id >= mantoId);

        //所有矿石收集达到指定数量
        var oreNum = GuideConfig.Trigger.OreCount;

        // Either condition suffices; with OreCount 50, 60 displayed ore passes without a later
        // area, and 10 ore passes if such an area is active. Otherwise Triggered stays false.
        if (DataHandler<OreDataHandler>.Instance.GetDisplayTotalCount() >= oreNum || nextActiveManto != null)
        {
            Triggered = DataHandler<UnlockSystemDataHandler>.Instance.isSystemUnlocked("tradeTab");
        }
    }
}
