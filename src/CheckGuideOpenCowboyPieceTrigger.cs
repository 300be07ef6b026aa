/*
 * Offers the cowboy-piece guide when the piece reward notification arrives. Four conditions must
 * hold: the cowboy system is unlocked, the orders chest reward window is on top, and at least one
 * piece is both composable and affordable with the RICH resource on hand. The id of that piece is
 * handed to the guide through GuideConfig.ExtraData.
 */
using GameLib.NotificationCenter;

/**
 *  检测领取奖励后开启牛仔章节条件触发器
 */
public class CheckGuideOpenCowboyPieceTrigger:GuideTrigger
{
    private const string CheckGuideOpenCowboyPieceTriggerKey = "CheckGuideOpenCowboyPieceTrigger";

    /// <summary>
    /// 构造函数.
    /// </summary>
    public CheckGuideOpenCowboyPieceTrigger()
    {
        NotificationCenter.Default.Register("GuideStepPieceRewardShowNotification", CheckGuideOpenCowboyPieceTriggerKey, OnShowEvent);
    }

    private void OnShowEvent(NotificationMessage msg)
    {
        CheckCanOperation();
    }


    /// <summary>
    /// 子类需要清理自己的消息.
    /// </summary>
    protected override void ClearNotification()
    {
        NotificationCenter.Default.RemoveRegister("GuideStepPieceRewardShowNotification", CheckGuideOpenCowboyPieceTriggerKey, OnShowEvent);
    }

    /**
     *  检测
     */
    protected override void CheckTrigger()
    {
        this.Triggered = false;

        if (EducationUI.EducationNode.educationNode == null)
        {
            return;
        }
        // 检测牛仔系统未解锁
        if (!DataHandler<UnlockSystemDataHandler>.Instance.isSystemUnlocked("cowboy", null))
        {
            return;
        }
        // 检测当前弹窗是否为订单宝箱奖励
        OrdersChestRewardWindow rewardWindow = SingletonData<PopupManager>.Instance.GetTopWindow() as OrdersChestRewardWindow;
        // The window comes from an as cast, so an empty popup stack or any other window type ends
        // the check here.
        if (ObjectConvert.isNull(rewardWindow))
        {
            return;
        }

        var dataList = DataHandler<CowboyPieceDataHandler>.Instance.getCowboyPieceDatas();
        var richData = DataHandler<ResourceDataHandler>.Instance.GetCacheData(ResourceType.RICH);
        bool canCompose = false;
        int pieceId = 0;
        // Takes the first piece in list order that is composable and affordable. For example, with
        // RICH ShowCount 600, a piece needing 800 is skipped and a later one needing 500 is
        // picked.
        foreach (var data in dataList)
        {
            if(data.CanCompose && richData.ShowCount >= data.NeedGold)
            {
                canCompose = true;
                pieceId = data.Id;
                break;
            }
        }

        // A found id of 0 is treated the same as finding no piece.
        if(!canCompose || pieceId == 0)
        {
            return;
        }
        
        // Cleared first so that pieceId from this check is the only entry left in ExtraData.
        GuideConfig.ExtraData.Clear();
        GuideConfig.ExtraData["pieceId"] = pieceId;

        this.Triggered = true;
    }
}
