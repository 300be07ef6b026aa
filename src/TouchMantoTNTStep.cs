/*
 * Guides a touch on the TNT node of an unlocked manto. With no unlocked manto, or no cell for it,
 * the step completes. Otherwise it locks list dragging, scrolls to the manto, and from the scroll
 * callback starts a 0.5 s repeating timer. The timer gestures at the cell's TNT touch node.
 * ClearGuideData removes the timer.
 */
using EducationUI;
using FairyGUI;
using System.Collections.Generic;
using DG.Tweening;

/// <summary>
/// 触发解锁TNT指引
/// </summary>
public class TouchMantoTNTStep : NPCGuideStep
{
    private int _mantoId;

    public TouchMantoTNTStep() : base()
    {
    }

    public override void StepProcess()
    {
        base.StepProcess();

        MantoData mantoData = DataHandler<MantoDataHandler>.Instance.GetUnlockedMantoData();
        if (mantoData == null)
        {
            StepComplete();
            return;
        }
        
        // Kept in a field because the timer callback reads it later.
        _mantoId = mantoData.id;
        MantoNode mantoNode = EducationNode.educationNode.GetChildByTabPage("manto") as MantoNode;
        MantoCellNode mantoCellNode = mantoNode.GetMantoCellNode(_mantoId);
        if (mantoCellNode == null)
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
        // A repeat count of 0 keeps touchCellNode firing every 0.5 s until it is removed.
        Timers.inst.Add(0.5f, 0, touchCellNode);
    }

    public override void ClearGuideData()
    {
        // Removed before the base clear so no tick runs against a cleared step.
        Timers.inst.Remove(touchCellNode);
        base.ClearGuideData();
    }

    private void touchCellNode(object param = null)
    {
        // After Stop, every tick returns here at once.
        if (_isDestroyed)
        {
            return;
        }

        // Lookups are repeated on each tick. A missing tab or cell skips only that tick.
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
        
        GGraph tntUnlockTouchNode = mantoCellNode.guideTouchTNTNode;

        SetGestures(tntUnlockTouchNode, mantoCellNode.unlockedNode);
    }
}
