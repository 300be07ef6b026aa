/*
 * Decides whether to prompt the player to assign a foreman to an activated mine area, rechecked
 * when the matching guide-step notification arrives. CheckTrigger first requires the education
 * node on the manto page, no scroll drag and no IPopupWindow on top. It then looks for an area
 * without a foreman, and fires only if that area needs no scrolling and the unlock-manto guide is
 * complete.
 */
using EducationAnimation;
using EducationUI;
using FairyGUI;
using GameLib.NotificationCenter;
using UnityEngine;

public class RemindToSetForemanTrigger : GuideTrigger
{
    private const string RemindToSetForemanTriggerKey = "RemindToSetForemanTrigger";

    public RemindToSetForemanTrigger()
    {
        NotificationCenter.Default.Register(EducationNotificationKey.GuideStepInRemindToSetForemanNotification, RemindToSetForemanTriggerKey, RemindToSetEvent);
    }

    private void RemindToSetEvent(NotificationMessage msg)
    {
        CheckCanOperation();
    }

    protected override void ClearNotification()
    {
        NotificationCenter.Default.RemoveRegister(EducationNotificationKey.GuideStepInRemindToSetForemanNotification, RemindToSetForemanTriggerKey, RemindToSetEvent);
    }

    protected override void CheckTrigger()
    {
        Triggered = false;

        if (EducationNode.educationNode == null)
            return;

        if (EducationNode.educationNode.page.selectedPage != EducationNode.PAGE_MANTO)
            return;

        // Skips while the current list's scroll pane is the one being dragged.
        if (ScrollPane.draggingPane==EducationNode.educationNode.currentList.scrollPane)
            return;

        // The as-cast yields null for a top window that is not an IPopupWindow, so only such
        // popups block.
        var topWindow = GRoot.inst.GetTopWindow() as IPopupWindow;
        if (topWindow != null) //存在弹窗
            return;

        var mantoId = GuideConfig.Trigger.MantoId;
        var activatedMantoDatas = DataHandler<MantoDataHandler>.Instance.ActivatedMantoDatas;
        // Sorts in place by id descending, so the loop picks the highest qualifying id; with areas
        // 5, 3, 1 and MantoId 3, area 5 is passed over and 3 is tested first.
        activatedMantoDatas.Sort((x,y)=>-(x.id.CompareTo(y.id)));

        //默认没有矿工剔除
        var needSet = false;
        var needSetMantoId = 0;
        foreach (var mantoData in activatedMantoDatas)
        {
            var foreman = DataHandler<ForemanDataHandler>.Instance.GetForemanByMantoId(mantoData.id);
            // An area qualifies only if its id is at or below the configured MantoId and it has no
            // foreman; the first match ends the search.
            if (mantoData.id <= mantoId && foreman.isNull())
            {
                needSet = true;
                needSetMantoId = mantoData.id;
                break;
            }
        }
        if(!needSet)
            return;

        var mantoNode=EducationNode.educationNode.GetChildByTabPage(EducationNode.PAGE_MANTO) as MantoNode;
        // If the chosen area would have to be scrolled into view, no prompt is given yet.
        var needScroll = mantoNode.CheckNeedScroll(needSetMantoId);
        if(needScroll)
            return;

        // The set-foreman prompt waits until the unlock-manto guide has been completed.
        var guideComplete = DataHandler<GuideDataHandler>.Instance.GetGuideComplete((int) GuideType.GuideUnlockManto);
        if(guideComplete==false)
            return;

        Triggered = true;
    }
}
