/*
 * Guides the player to the foreman hire button of a free manto. With no free manto, the step
 * completes. Otherwise it locks list dragging, scrolls to that manto, and sets the gesture once
 * from the scroll callback.
 */
using EducationUI;
using DG.Tweening;
using FairyGUI;

public class TouchFreeMantoForemanSlotStep : NPCGuideStep
{
    public TouchFreeMantoForemanSlotStep() : base()
    {
    }

    public override void StepProcess()
    {
        base.StepProcess();
        MantoData freeManto = DataHandler<MantoDataHandler>.Instance.getFreeManto();

        if (freeManto == null)
        {
            StepComplete();
            return;
        }

        int mantoId = freeManto.id;

        MantoNode mantoNode = EducationNode.educationNode.GetChildByTabPage("manto") as MantoNode;
        _mainList = mantoNode.list;
        ForbiddenTouchEffect(_mainList);
        // The manto node and id are captured so the callback can use them after the scroll.
        mantoNode.ScrollToCentre(mantoId, delegate
        {
            ScrollToCentreEvent(mantoNode, mantoId);
        });
    }

    private void ScrollToCentreEvent(MantoNode mantoNode, int mantoId)
    {
        // The step may have been stopped while the scroll ran. In that case the callback does
        // nothing.
        if (_isDestroyed)
        {
            return;
        }

        MantoCellNode mantoCellNode = mantoNode.GetMantoCellNode(mantoId);

        if (mantoCellNode == null)
        {
            StepEnd();
            return;
        }

        GGraph guideTouchNode = mantoCellNode.activateNode.foremanAddButton.guideTouchNode;

        ForemanHireButton foremanHireButton = mantoCellNode.activateNode.foremanAddButton;

        // The hire button's guide touch node is the touch target, and the hire button itself is
        // the node shown.
        SetGestures(guideTouchNode, foremanHireButton);
    }
}
