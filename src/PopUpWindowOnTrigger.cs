/*
 * Re-evaluates a guide trigger whenever a popup window is shown or hidden. Both notifications
 * route to the same handler, which calls CheckCanOperation. CheckTrigger then sets Triggered only
 * when the top popup matches the configured ResourceName.
 */
using FairyGUI;
using GameLib.NotificationCenter;
using UnityEngine;

public class PopupWindowOnTrigger : GuideTrigger
{
    private const string PopupWindowOnTriggerKey = "PopupWindowOnTrigger";

    public PopupWindowOnTrigger()
    {
        NotificationCenter.Default.Register("PopupWindowOnShowNotification", PopupWindowOnTriggerKey, OnShowEvent);
        // Hide events also call OnShowEvent, so Triggered is recomputed after a window closes as
        // well as when one opens.
        NotificationCenter.Default.Register("PopupWindowOnHideNotification", PopupWindowOnTriggerKey, OnShowEvent);
    }

    private void OnShowEvent(NotificationMessage msg)
    {
        CheckCanOperation();
    }

    protected override void ClearNotification()
    {
        NotificationCenter.Default.RemoveRegister("PopupWindowOnShowNotification", PopupWindowOnTriggerKey, OnShowEvent);
        NotificationCenter.Default.RemoveRegister("PopupWindowOnHideNotification", PopupWindowOnTriggerKey, OnShowEvent);
    }

    protected override void CheckTrigger()
    {
        var resourceName = GuideConfig.Trigger.ResourceName;

        Triggered = PopupManager.Instance.CheckTopWindow(resourceName);
    }
}
