/*
 * When the forge window is on top, points the gesture at its close button; otherwise the guide
 * ends.
 */
using EquipmentForgeUI;
using FairyGUI;

public class TouchForgeCloseButtonStep : NPCGuideStep
{
    public TouchForgeCloseButtonStep()
    {

    }

    public override void StepProcess()
    {
        base.StepProcess();

        ForgeWindow window = GetTopWindow() as ForgeWindow;
        if (window == null)
        {
            StepEnd();
            return;
        }
        GObject button = window.mainNode.closeButton;
        SetGestures(button, button);
    }
}
