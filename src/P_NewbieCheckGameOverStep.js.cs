/*
 * Waits for a battle to end. Processing completes the step at once when no battle window is on
 * top, and otherwise sets gestures on that window. Each popup-shown notification then checks
 * whether the top popup is the PVE result node, and if so completes the step.
 */
using Battle;
using GameLib.NotificationCenter;
using BattleOverUI;

public class NewbieCheckGameOverStep : NPCGuideStep
{
    public NewbieCheckGameOverStep()
    {
        NotificationCenter.Default.Register("PopupWindowOnShowNotification", this, checkComplete);
    }

    public override void StepProcess()
    {
        base.StepProcess();
        var top = GetTopWindow() as BattleWindow;
        if (top == null)
        {
            this.StepComplete();
            return;
        }

        SetGestures(top, top);
    }

    private void checkComplete(NotificationMessage msg)
    {
        // Notifications arriving after destroy or after completion are ignored, so this handler
        // completes the step only once.
        if (_isDestroyed)
            return;
        if (this.Status == GuideStepStatus.Complete)
            return;
        //检查有没有打开PveOver窗口，只能用这种硬编码方式了
        var top = SingletonData<PopupManager>.Instance.GetTopWindow();
        if (top != null && top.ResourceName == "BattlePVEResultNode")
        {
            this.StepComplete();
        }
    }
}
