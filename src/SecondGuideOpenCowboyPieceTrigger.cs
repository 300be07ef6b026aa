/*
 * Decides whether to guide the player to compose a cowboy piece, rechecked when the second
 * piece-reward notification arrives. CheckTrigger picks the first composable piece whose NeedGold
 * the shown base coin covers, then passes that piece's id to the guide step through
 * GuideConfig.ExtraData.
 */
using EducationUI;
using GameLib.NotificationCenter;
using UnityEngine;

public class SecondGuideOpenCowboyPieceTrigger : GuideTrigger
{
    private const string CheckGuideOpenCowboyPieceTriggerKey = "CheckGuideOpenCowboyPieceTrigger";

    public SecondGuideOpenCowboyPieceTrigger()
    {
        NotificationCenter.Default.Register(EducationNotificationKey.GuideStepSecondPieceRewardShowNotification, CheckGuideOpenCowboyPieceTriggerKey, OnShowEvent);
    }

    private void OnShowEvent(NotificationMessage msg)
    {
        CheckCanOperation();
    }

    protected override void ClearNotification()
    {
        NotificationCenter.Default.RemoveRegister(EducationNotificationKey.GuideStepSecondPieceRewardShowNotification, CheckGuideOpenCowboyPieceTriggerKey, OnShowEvent);
    }

    protected override void CheckTrigger()
    {
        Triggered = false;

        if (EducationNode.educationNode == null)
        {
            return;
        }

        var pieceDatas = DataHandler<CowboyPieceDataHandler>.Instance.getCowboyPieceDatas();
        var goldData = DataHandler<ResourceDataHandler>.Instance.GetCacheData(ResourceId.BaseCoin);
        bool needGuide = false;
        int pieceId = 0;
        foreach (var pieceData in pieceDatas)
        {
            // Both must hold; with 500 coins, a composable piece needing 800 is skipped and one
            // needing 300 is chosen.
            if (pieceData.CanCompose && goldData.ShowCount >= pieceData.NeedGold)
            {
                needGuide = true;
                pieceId = pieceData.Id;
                break;
            }
        }

        // A piece id of 0 is treated the same as finding no piece.
        if (!needGuide || pieceId == 0)
            return;
        
        // ExtraData is cleared first so that pieceId is its only entry when Triggered is set.
        GuideConfig.ExtraData.Clear();
        GuideConfig.ExtraData["pieceId"] = pieceId;
        Triggered = true;
    }
}
