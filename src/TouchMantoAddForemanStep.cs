/*
 * Dialogue step that scrolls to a free manto with a Foreman gesture. When there is no free manto,
 * it stores the education node's current list in _mainList and ends the step.
 */
using EducationUI;
using UnityEngine;

public class TouchMantoAddForemanStep : NPCDialogueStep
{
    private MantoData _mantoData;
    public override void StepProcess()
    {
        base.StepProcess();
        _mantoData = DataHandler<MantoDataHandler>.Instance.getFreeManto();
        if (_mantoData == null)
        {
            _mainList = EducationNode.educationNode.currentList;
            this.StepEnd();
            return;
        }
        ScrollToManto(_mantoData.id, NPCGuideStepMantoGesturesType.Foreman, 0.2f);
    }

    public override bool CanTouchEvent()
    {
        // Touch events are allowed only when no free manto was found.
        return _mantoData == null;
    }
}
