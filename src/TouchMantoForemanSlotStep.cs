/*
 * Guides a touch on the foreman hire button of the manto named by the guide. StepProcess resolves
 * the manto id, locks list dragging, and scrolls to the manto. The scroll callback sets the
 * gesture once. A hide-gestures notification hides the gesture, but only while this step is the
 * guide's current step.
 */
using DG.Tweening;
using EducationUI;
using FairyGUI;
using GameLib.NotificationCenter;

public class TouchMantoForemanSlotStep : NPCGuideStep
{
    public TouchMantoForemanSlotStep() : base()
    {
        NotificationCenter.Default.Register("GuideInHideGesturesNotification", this,
            msg =>
            {
                HideGesture();
            });
    }

    private void HideGesture()
    {
        bool hasGuiding = IsGuidingStep();
        // Other steps receive the same notification, so only the current step hides the gesture.
        if (!hasGuiding)
        {
            return;
        }
        
        GlobalController.Instance.HideGesture();
    }

    public override void StepProcess()
    {
        base.StepProcess();

        int mantoId = this.GuideConfig.Trigger.MantoId;
        // A trigger id of 0 falls back to the guide's extra data. For example, with
        // Trigger.MantoId 0 and ExtraData "mantoId" = 3, the id becomes 3. If both are 0, the
        // guide ends.
        if (mantoId == 0) mantoId = DictionaryConvert.intValue(this.GuideConfig.ExtraData, "mantoId", 0);
        if (mantoId == 0)
        {
            StepEnd();
            return;
        }

        MantoNode mantoNode = EducationNode.educationNode.GetChildByTabPage("manto") as MantoNode;
        _mainList = mantoNode.list;
        ForbiddenTouchEffect(_mainList);
        mantoNode.ScrollToCentre(mantoId, delegate
        {
            ScrollToCentreEvent(mantoNode, mantoId);
        });
    }

    private void ScrollToCentreEvent(MantoNode mantoNode, int mantoId)
    {
        // Returns when the step was stopped during the scroll.
        if (_isDestroyed)
        {
            return;
        }

        MantoCellNode mantoCellNode = mantoNode.GetMantoCellNode(mantoId);

        // Here a missing cell ends the guide, while in StepProcess a missing id ends it.
        if (mantoCellNode == null)
        {
            StepEnd();
            return;
        }

        GGraph guideTouchNode = mantoCellNode.activateNode.foremanAddButton.guideTouchNode;

        ForemanHireButton foremanHireButton = mantoCellNode.activateNode.foremanAddButton;

        SetGestures(guideTouchNode, foremanHireButton);
    }
}
