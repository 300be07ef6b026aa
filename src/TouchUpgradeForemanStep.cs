/*
 * Guides the player to the upgrade button of a placed foreman who can still level up. StepProcess
 * takes foremen with a non-zero manto id and sorts them by grade, then level, both descending. The
 * first one not at max level with a food dictionary supplies the manto id. The step then locks
 * list dragging and scrolls to that manto. From the scroll callback, a 0.1 s repeating timer keeps
 * cancelling drags and setting the gesture on the upgrade button. StepEnd stops the timer and asks
 * the education node to recheck its foreman reminders.
 */
using System.Collections.Generic;
using DG.Tweening;
using EducationUI;
using FairyGUI;
using GameLib.NotificationCenter;

/// <summary>
/// 点击升级按钮开始升级被合成老板
/// </summary>
public class TouchUpgradeForemanStep : NPCGuideStep
{
    private int _mantoId;

    public TouchUpgradeForemanStep()
    {
        NotificationCenter.Default.Register("GuideInHideGesturesNotification", this,
            msg =>
            {
                HideGesture();
            });

        // A touch-block notification ends the guide, but only while GuideConfig is set.
        NotificationCenter.Default.Register("GuideStepInTouchBlockButtonNotification", this,
            msg =>
            {
                CheckCanStepEnd();
            });
    }

    private void HideGesture()
    {
        bool hasGuiding = IsGuidingStep();
        if (!hasGuiding)
        {
            return;
        }
        
        GlobalController.Instance.HideGesture();
    }

    private void CheckCanStepEnd()
    {
        if (this.GuideConfig != null)StepEnd();
    }

    public override void StepComplete()
    {
        base.StepComplete();
    }

    public override void StepEnd()
    {
        // The timer is removed before the base end, so no tick runs after the guide ends.
        Timers.inst.Remove(touchCellNode);
        // The reminder checks run only when the education node exists, and always before
        // base.StepEnd.
        if (EducationNode.educationNode != null)
        {
            EducationNode.educationNode.CheckHasToRemainAddForeman();
            EducationNode.educationNode.CheckHasToRemainUpgradeForeman();
        }
        base.StepEnd();
    }

    public override void StepProcess()
    {
        base.StepProcess();

        List<ForemanData> foremanDataList =
            DataHandler<ForemanDataHandler>.Instance.GetForemanList(x => x.MantoId != 0);
        // Negating CompareTo sorts in descending order. For example, (grade 3, level 2), (3, 5)
        // and (5, 1) sort to (5, 1), (3, 5), (3, 2).
        foremanDataList.Sort((x, y) =>
        {
            int comparisonResult = -x.Grade.CompareTo(y.Grade);
            if (comparisonResult == 0)
            {
                comparisonResult = -x.Level.CompareTo(y.Level);
            }

            return comparisonResult;
        });

        foreach (ForemanData foremanData in foremanDataList)
        {
            Dictionary<string, int> eatFoodList =
                DataHandler<ForemanDataHandler>.Instance.getCanUpgradeLevelEatFoodDict(foremanData.Id);
            // A foreman qualifies when it is below max level and the food dictionary is not null.
            // The loop stops at the first match.
            if (foremanData.IsMaxLevel == false && ObjectConvert.isNull(eatFoodList) == false)
            {
                _mantoId = foremanData.MantoId;
                break;
            }
        }

        // If no foreman qualifies, _mantoId keeps its earlier value: 0 on a fresh instance.
        MantoNode mantoNode = EducationNode.educationNode.GetChildByTabPage("manto") as MantoNode;
        _mainList = mantoNode.list;
        ForbiddenTouchEffect(_mainList);
        mantoNode.ScrollToCentre(_mantoId, updatePos);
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
            StepEnd();
            return;
        }

        MantoCellNode mantoCellNode = mantoNode.GetMantoCellNode(_mantoId);
        if (mantoCellNode == null)
        {
            StepEnd();
            return;
        }

        GButton upgradeButton = mantoCellNode.activateNode.foremanNode.eduUpNode.upgradeBtn;

        if (upgradeButton == null)
        {
            StepEnd();
            return;
        }

        // Each tick cancels any drag in progress, so the list stays still under the gesture.
        _mainList.scrollPane.CancelDragging();
        SetGestures(upgradeButton, upgradeButton, null);
    }

    private void updatePos()
    {
        // This timer repeats every 0.1 s, faster than the 0.5 s used by the manto unlock steps.
        Timers.inst.Add(0.1f, 0, touchCellNode);
    }


    public override void ClearGuideData()
    {
        Timers.inst.Remove(touchCellNode);
        base.ClearGuideData();
    }
}
