/*
 * Waits for a battle to be won. Processing completes the step at once when no battle window is on
 * top, and otherwise sets gestures on that window. Each popup-shown notification checks whether
 * the top popup is the PVE result node, then reads that window's result status to decide how the
 * step finishes.
 */
using Battle;
using GameLib.NotificationCenter;
using BattleOverUI;

public class NewbieCheckGameWinStep : NPCGuideStep
{
    public NewbieCheckGameWinStep()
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
        if (_isDestroyed)
            return;
        if (this.Status == GuideStepStatus.Complete)
            return;
        //检查有没有打开PveOver窗口，只能用这种硬编码方式了
        var top = SingletonData<PopupManager>.Instance.GetTopWindow();
        if (top != null && top.ResourceName == "BattlePVEResultNode")
        {
            var win = SingletonData<PopupManager>.Instance.GetTopWindow() as BattlePVEResultWindow;
            // A result status equal to Win's integer value completes the step; any other value
            // ends it with StepEnd instead.
            if (win.mainNode.resultStatus == BattleResultStatus.Win.toInt())
                this.StepComplete();
            else
                this.StepEnd();
        }
    }
}
