/*
 * Decides, each time a popup window is hidden, whether to guide the player toward unlocking the
 * next mine area from the trade page. It requires no popup left on top, a locked area whose first
 * unlock cost is affordable, and the trade page selected. It also needs an order unlocked at the
 * current level that the player cannot yet fill. The final result is whether the user level allows
 * the unlock.
 */
using EducationUI;
using GameLib.NotificationCenter;
using UnityEngine;

public class SecondGuideOpenMantoTrigger : GuideTrigger
{
    private const string CheckCanUnlockMantoTriggerKey = "CheckCanUnlockMantoTrigger";

    public SecondGuideOpenMantoTrigger()
    {
        NotificationCenter.Default.Register("PopupWindowOnHideNotification", CheckCanUnlockMantoTriggerKey, PopupHideEvent);
    }

    private void PopupHideEvent(NotificationMessage msg)
    {
        CheckCanOperation();
    }

    protected override void ClearNotification()
    {
        NotificationCenter.Default.RemoveRegister("PopupWindowOnHideNotification", CheckCanUnlockMantoTriggerKey, PopupHideEvent);
    }

    protected override void CheckTrigger()
    {
        Triggered = false;

        if (EducationNode.educationNode == null)
            return;

        // The check runs on hide events, so a popup that is still open stops it here.
        var topWindow = PopupManager.Instance.GetTopWindow();
        if(topWindow!=null)
            return;

        var lockMantoData = DataHandler<MantoDataHandler>.Instance.GetLockedMantoData();
        if(lockMantoData==null)
            return;

        var costId = lockMantoData.unlockCostId;
        var objectKeyCount = ConfigHandler<CostDataHandler>.Instance.GetFirstCost(costId);
        var code=ConfigHandler<ObjectDataHandler>.Instance.CheckEnough(objectKeyCount);
        if(code!=ServerErrorCode.Ok)
            return;

        if(EducationNode.educationNode.page.selectedPage!=EducationNode.PAGE_TRADE)
            return;

        //是否能交易矿石
        var rank = DataHandler<UserDataHandler>.Instance.GameUserData.userLevel;
        // Takes the first order whose UnlockLevel equals the user level exactly and whose OreId is
        // not 1; if none matches, Triggered stays false.
        var orderData = DataHandler<OrderDataHandler>.Instance.GetOrderDatas().Find(x => x.UnlockLevel == rank&&x.OreId!=1);
        if (orderData == null)
            return;

        ServerErrorCode orderCode = ConfigHandler<ObjectDataHandler>.Instance.CheckEnough(orderData.Request);
        // An order whose request is already affordable ends the check; only an unaffordable one
        // lets it continue.
        if (orderCode == ServerErrorCode.Ok)
            return;

        Triggered = lockMantoData.canUnlockByUserLevel;
    }
}
