/*
 * Guides a touch on the unlock button of the manto named by the trigger, offset by one in the
 * newbie guide. StepProcess forces the cell's lock and unlocked nodes visible. It completes at
 * once if the manto is already active; otherwise it locks list dragging and scrolls to the cell.
 * The scroll callback then starts a repeating timer that gestures at the cell's unlock touch node.
 */
using EducationUI;
using FairyGUI;
using DG.Tweening;

/// <summary>
/// 点击解锁按钮后
/// </summary>
public class TouchMantoUnlockStep : NPCGuideStep
{
    private int _mantoId;

    public TouchMantoUnlockStep() : base()
    {
    }

    public override void StepProcess()
    {
        base.StepProcess();
        _mantoId = this.GuideConfig.Trigger.MantoId;
        // Example: trigger id 2 in the newbie guide targets manto 3; in other guides it targets
        // manto 2.
        if (this.GuideConfig.GuideData.GuideConfig.Id == GuideId.NewbieGuide) _mantoId++; 
        MantoNode mantoNode = EducationNode.educationNode.GetChildByTabPage("manto") as MantoNode;
        MantoCellNode mantoCellNode = mantoNode.GetMantoCellNode(_mantoId);
        if (mantoCellNode == null)
        {
            // A missing cell ends the guide rather than completing the step.
            StepEnd();
            return;
        }
        mantoCellNode.lockNode.visible = true;
        mantoCellNode.unlockedNode.visible = true;

        // 如果服务器在点击的时候快速完成了解锁，那么认为直接完成
        if (mantoCellNode.MantoData.Status == MantoStatus.Activate)
        {
            StepComplete();
            return;
        }

        _mainList = mantoNode.list;
        ForbiddenTouchEffect(_mainList);
        mantoNode.ScrollToCentre(_mantoId, updatePos);
    }

    private void updatePos()
    {
        // After the scroll, touchCellNode runs again every 0.5 s until removed in ClearGuideData.
        // Once the step is stopped, each call returns at once.
        Timers.inst.Add(0.5f, 0, touchCellNode);
    }
    /// <summary>
    /// 点击cell节点上的按钮
    /// </summary>
    /// <param name="param"></param>
    private void touchCellNode(object param = null)
    {
        if (_isDestroyed)
        {
            return;
        }

        MantoNode mantoNode = EducationNode.educationNode.GetChildByTabPage("manto") as MantoNode;
        // Unlike the similar steps, a missing tab or cell on a tick ends the guide instead of
        // waiting for the next tick.
        if (mantoNode == null)
        {
            StepEnd();
            return;
        }

        MantoCellNode mantoCellNode = mantoNode.GetMantoCellNode(_mantoId);
        if (mantoCellNode == null)
        {
            StepEnd();
            return;
        }

        GGraph unlockTouchNode = mantoCellNode.guideTouchUnlockNode;

        // The unlock touch node is the target, and the unlocked node is the node shown.
        SetGestures(unlockTouchNode, mantoCellNode.unlockedNode);
    }

    public override void ClearGuideData()
    {
        // The timer must be removed before the base clear nulls GuideConfig.
        Timers.inst.Remove(touchCellNode);
        base.ClearGuideData();
    }
}
