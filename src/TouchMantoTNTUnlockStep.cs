/*
 * Guides a touch on the TNT node of the manto named by the guide's trigger. In the newbie guide
 * that id is moved to the next manto. StepProcess forces the cell's lock and unlocked nodes
 * visible, locks list dragging, and scrolls to the cell. From the scroll callback, a 0.5 s
 * repeating timer either completes the step once the manto is active or reapplies the gesture.
 */
using EducationUI;
using FairyGUI;
using System.Collections.Generic;
using DG.Tweening;

/// <summary>
/// 触发解锁TNT指引
/// </summary>
public class TouchMantoTNTUnlockStep : NPCGuideStep
{
    private int _mantoId;

    public TouchMantoTNTUnlockStep() : base()
    {
    }

    public override void StepProcess()
    {
        base.StepProcess();
        _mantoId = this.GuideConfig.Trigger.MantoId;
        // In the newbie guide the trigger id is offset by one: trigger 4 gives manto 5.
        if (this.GuideConfig.GuideData.GuideConfig.Id == GuideId.NewbieGuide) _mantoId++;
        MantoNode mantoNode = EducationNode.educationNode.GetChildByTabPage("manto") as MantoNode;
        MantoCellNode mantoCellNode = mantoNode.GetMantoCellNode(_mantoId);
        if (mantoCellNode == null)
        {
            StepEnd();
            return;
        }
        // Both nodes are forced visible so the gesture target is on screen.
        mantoCellNode.lockNode.visible = true;
        mantoCellNode.unlockedNode.visible = true;

        _mainList = mantoNode.list;
        ForbiddenTouchEffect(_mainList);
        mantoNode.ScrollToCentre(_mantoId, updatePos);
    }

    private void updatePos()
    {
        Timers.inst.Add(0.5f, 0, touchCellNode);
    }

    private void touchCellNode(object param = null)
    {
        if (_isDestroyed)
        {
            return;
        }

        MantoNode mantoNode = EducationNode.educationNode.GetChildByTabPage("manto") as MantoNode;
        if (mantoNode == null)
        {
            return;
        }

        MantoCellNode mantoCellNode = mantoNode.GetMantoCellNode(_mantoId);
        if (mantoCellNode == null)
        {
            return;
        }

        // StepComplete returns early once the status is Complete, so later ticks do not record
        // progress again. If the config ends the guide, Stop sets the destroyed flag and ticks
        // return at the top.
        if (mantoCellNode.MantoData.Status == MantoStatus.Activate)
        {
            StepComplete();
            return;
        }

        GGraph tntUnlockTouchNode = mantoCellNode.guideTouchTNTNode;

        // The TNT touch node is the target, and the cell's unlocked node is the node shown.
        SetGestures(tntUnlockTouchNode, mantoCellNode.unlockedNode);
    }

    public override void ClearGuideData()
    {
        Timers.inst.Remove(touchCellNode);
        base.ClearGuideData();
    }
}
