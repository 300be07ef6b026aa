/*
 * Reminds the player to unlock the next locked manto, but only when the unlock cost can be paid.
 * StepProcess scrolls the manto tab to that manto. The scroll callback starts a repeating 0.5 s
 * timer that reapplies the gesture to the cell's unlock touch node. Either touch-block or
 * manto-unlock notifications end the guide, and ClearGuideData stops the timer.
 */
using System.Collections.Generic;
using DG.Tweening;
using EducationUI;
using FairyGUI;
using GameLib.NotificationCenter;

public class RemindToTouchMantoStep : NPCGuideStep
{
    private int _mantoId;
    public RemindToTouchMantoStep() : base()
    {
        // Registered in the constructor, unlike the handlers in Start.
        NotificationCenter.Default.Register("GuideStepInTouchBlockButtonNotification", this,
            msg =>
            {
                CheckCanStepEnd();
            });

        NotificationCenter.Default.Register("GuideStepInTouchMantoUnlockButtonNotification", this,
            msg =>
            {
                CheckCanStepEnd();
            });
    }

    private void CheckCanStepEnd()
    {
        // Does nothing once ClearGuideData has cleared GuideConfig, because StepEnd needs it.
        if (this.GuideConfig != null)
        {
            StepEnd();
        }
    }

    public override void StepProcess()
    {
        base.StepProcess();

        MantoData mantoData = DataHandler<MantoDataHandler>.Instance.GetLockedMantoData();

        if (mantoData == null)
        {
            // With nothing locked, the step stays in Process without a gesture.
            return;
        }

        int costId = mantoData.unlockCostId;

        ObjectKeyCount objectKeyCount = ConfigHandler<CostDataHandler>.Instance.GetFirstCost(costId);
        // Only the first cost entry of the unlock cost is checked. Any error code other than
        // NoError skips the guide.
        ServerErrorCode errorCode = ConfigHandler<ObjectDataHandler>.Instance.CheckEnough(objectKeyCount);

        if (errorCode != ServerErrorCode.NoError)
        {
            // 资源不足是，不引导
            return;
        }

        // Stored for touchCellNode, which runs later from the timer.
        _mantoId = mantoData.id;

        MantoNode mantoNode = EducationNode.educationNode.GetChildByTabPage("manto") as MantoNode;
        mantoNode.ScrollToCentre(mantoData.id, updatePos);
    }

    private void updatePos()
    {
        // The repeat count of 0 makes the timer fire every 0.5 s until it is removed.
        Timers.inst.Add(0.5f, 0, touchCellNode);
    }

    private void touchCellNode(object param = null)
    {
        if (_isDestroyed)
        {
            return;
        }

        // The tab and the cell are looked up again on each tick. Missing ones skip that tick, and
        // the guide does not end.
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

        GGraph unlockTouchNode = mantoCellNode.guideTouchUnlockNode;

        SetGestures(unlockTouchNode, mantoCellNode.unlockedNode);
    }

    public override void ClearGuideData()
    {
        // The timer is removed first, so it cannot fire on a step whose GuideConfig is already
        // null.
        Timers.inst.Remove(touchCellNode);
        base.ClearGuideData();
    }
}
