/*
 * Guides the player to unlock a locked manto in the manto tab. It completes at once if some manto
 * is already unlocked or none is locked. Otherwise it locks list dragging, scrolls to the locked
 * manto, and from the scroll callback runs a 0.5 s repeating timer. The timer gestures at the
 * cell's unlock touch node. A manto-unlock notification switches CanTouchEvent off.
 */
using EducationUI;
using FairyGUI;
using System.Collections.Generic;
using DG.Tweening;
using GameLib.NotificationCenter;

/// <summary>
/// 点击解锁
/// </summary>
public class SecondGuideTouchMantoUnlockStep : NPCGuideStep
{
    private int _mantoId;

    /// <summary>
    /// Starts true. Only the constructor's handler sets it to false, and nothing shown here sets it
    /// back, so it stays false for this instance.
    /// </summary>
    private bool _canTouchEvent = true;

    public SecondGuideTouchMantoUnlockStep() : base()
    {
        NotificationCenter.Default.Register("GuideStepInTouchMantoUnlockButtonNotification", this,
            msg =>
            {
                _canTouchEvent = false;
            });
    }
    /// <summary>
    /// 是否可以触摸事件
    /// </summary>
    /// <returns></returns>
    public override bool CanTouchEvent()
    {
        return _canTouchEvent;
    }

    public override void StepProcess()
    {
        base.StepProcess();
        // Completion, not StepEnd, lets UpdateStatus move on to the guide's next step. The first
        // of these checks wins.
        MantoData unlockedMantoData = DataHandler<MantoDataHandler>.Instance.GetUnlockedMantoData();
        if (unlockedMantoData != null)
        {
            StepComplete();
            return;
        }

        MantoData lockedMantoData = DataHandler<MantoDataHandler>.Instance.GetLockedMantoData();
        if (lockedMantoData == null)
        {
            StepComplete();
            return;
        }

        _mantoId = lockedMantoData.id;

        MantoNode mantoNode = EducationNode.educationNode.GetChildByTabPage("manto") as MantoNode;
        MantoCellNode mantoCellNode = mantoNode != null ? mantoNode.GetMantoCellNode(_mantoId) : null;
        if (mantoCellNode == null)
        {
            // A missing tab or cell completes the step rather than ending the guide.
            StepComplete();
            return;
        }

        _mainList = mantoNode.list;
        ForbiddenTouchEffect(_mainList);
        // updatePos runs when the scroll finishes and starts the repeating timer.
        mantoNode.ScrollToCentre(_mantoId, updatePos);
    }

    private void updatePos()
    {
        // A repeat count of 0 keeps the timer firing every 0.5 s until ClearGuideData removes it.
        Timers.inst.Add(0.5f, 0, touchCellNode);
    }
    /// <summary>
    /// 点击cell节点上的按钮
    /// </summary>
    /// <param name="param"></param>
    private void touchCellNode(object param = null)
    {
        // Once the step is stopped, ticks return at once.
        if (_isDestroyed)
        {
            return;
        }

        MantoNode mantoNode = EducationNode.educationNode.GetChildByTabPage("manto") as MantoNode;
        // A missing tab or cell only skips the tick. The next tick tries again.
        if (mantoNode == null)
        {
            return;
        }

        MantoCellNode mantoCellNode = mantoNode.GetMantoCellNode(_mantoId);
        if (mantoCellNode == null)
        {
            return;
        }

        GGraph unlockTouchNode = mantoCellNode.guideTouchUnlockNode;

        SetGestures(unlockTouchNode, mantoCellNode.unlockedNode);
    }

    public override void ClearGuideData()
    {
        Timers.inst.Remove(touchCellNode);
        base.ClearGuideData();
    }
}
