/*
 * When the equipment window is on top, points the gesture at its close button; otherwise the guide
 * ends.
 */
using EducationUI;
using FairyGUI;

public class TouchBattlePrepareCloseButtonStep : NPCGuideStep
{
    public TouchBattlePrepareCloseButtonStep()
    {

    }

    public override void StepProcess()
    {
        base.StepProcess();

        BattlePrepareEquipWindow window = GetTopWindow() as BattlePrepareEquipWindow;
        if (window == null)
        {
            StepEnd();
            return;
        }
        GObject button = window.mainNode.closeButton;
        SetGestures(button, button);
    }
}
