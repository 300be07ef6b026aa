/*
 * Opens a PVE adventure window when the step is prepared. Each popup-shown notification completes
 * the step if the top popup at that moment is the PVE adventure node, so completion follows the
 * window's own show notification.
 */
using GameLib.NotificationCenter;

public class NewbiePopupPveStep : NPCGuideStep
{
    public NewbiePopupPveStep()
    {
        NotificationCenter.Default.Register("PopupWindowOnShowNotification", this, this.checkComplete);
    }

    public override void StepPrepare()
    {
        base.StepPrepare();
        var window = new PVEAdventureWindow(true);
        SingletonData<PopupManager>.Instance.ShowWindow(window);
    }

    private void checkComplete(NotificationMessage msg)
    {
        var window = SingletonData<PopupManager>.Instance.GetTopWindow();
        if (window != null && window.ResourceName == "PVEAdventureNode")
        {
            this.StepComplete();
        }
    }
}
