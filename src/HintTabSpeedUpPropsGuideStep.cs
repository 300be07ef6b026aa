/*
 * Guides a touch on the speed-up props button inside the trade node's chest progress panel.
 * StepPrepare resets the props list to its start; StepProcess then gestures at the button chosen
 * by the trigger's target id and locks list dragging. A touch-block notification ends the guide.
 */
using EducationUI;
using FairyGUI;
using GameLib.NotificationCenter;

/// <summary>
/// 点击加速道具按钮后提示
/// </summary>
public class HintTabSpeedUpPropsGuideStep: NPCGuideStep
{
    public override void Start()
    {
        // Registered at each start, as Stop removes it.
        base.Start();
        NotificationCenter.Default.Register("GuideStepInTouchBlockButtonNotification", this,
            msg =>
            {
                CheckCanStepEnd();
            });
    }

    private void CheckCanStepEnd()
    {
        // The null check keeps a notification that arrives after ClearGuideData from reaching
        // StepEnd.
        if (this.GuideConfig != null)StepEnd();
    }

    public override void StepPrepare()
    {
        base.StepPrepare();

        ChestProgressNode chestProgressNode = EducationNode.educationNode.tradeNode.GetProgressNode();

        if(chestProgressNode == null)
        {
            // StepEnd resets the status to None, so UpdateStatus never reaches StepProcess, which
            // needs _mainList.
            StepEnd();
            return;
        }
        _mainList = chestProgressNode.propsNode.propsList;
        // Jumps to x = 0 with no animation, so the button sits where the gesture expects it.
        _mainList.scrollPane.SetPosX(0f, false);
    }

    public override void StepProcess()
    {
        base.StepProcess();
        
        // 屏蔽拖动效果呢
        int propsId = this.GuideConfig.Trigger.TargetId;
        FastSpeedUpPropsBtn speedUpPropsBtn = EducationNode.educationNode.tradeNode.GetFastSpeedUpPropsBtn(propsId);
        // If no button matches the trigger's target id, no gesture is set, but the list is still
        // locked.
        if (!ObjectConvert.isNull(speedUpPropsBtn))
        {
            SetGestures(speedUpPropsBtn.guideTouch, speedUpPropsBtn);
        }

        ForbiddenTouchEffect(_mainList);
    }
}
