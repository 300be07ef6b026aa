/*
 * Guides the player through several trade orders in a row. Each StepProcess scrolls to an order
 * trade. A touch-order-button notification hides the gesture, but only while this step is the
 * guiding step. Each CompleteOrderResult notification advances a counter that either re-runs
 * processing or completes the step. The finalizer unregisters both handlers.
 */
using DG.Tweening;
using EducationUI;
using FairyGUI;
using GameLib.NotificationCenter;

public class TouchContinuousCompletionStep : NPCGuideStep
{
    int _index;

    public TouchContinuousCompletionStep()
    {
        NotificationCenter.Default.Register("GuideStepInTouchOrderButtonNotification", this, (msg) =>
        {
            HideGesture();
        });

        NotificationCenter.Default.Register("CompleteOrderResult", this, (msg) =>
        {
            _index++;
            // With NewbieCompleteTradeCount 2, the first result sets _index to 1 and processes
            // again, and the second sets it to 2 and completes the step.
            if (_index < GuideConfig.Trigger.NewbieCompleteTradeCount)
            {
                this.StepProcess();
            }
            else
            {
                this.StepComplete();
            }
        });
    }

    ~TouchContinuousCompletionStep()
    {
        NotificationCenter.Default.RemoveRegister("GuideStepInTouchOrderButtonNotification", this, null);
        NotificationCenter.Default.RemoveRegister("CompleteOrderResult", this, null);
    }

    public override void StepPrepare()
    {
        base.StepPrepare();
    }

    public override void StepComplete()
    {
        base.StepComplete();
    }

    private void HideGesture()
    {
        if (!IsGuidingStep())
        {
            return;
        }
        GlobalController.Instance.HideGesture();
    }

    public override void StepProcess()
    {
        base.StepProcess();
        ScrollToOrderTrade(1);
    }
}
