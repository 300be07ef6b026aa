/*
 * When the forge window is on top, this step hands that window's guide touch node to SetGestures
 * as both targets.
 */
using FairyGUI;

public class ForgeClickPowerUpBtnStep : NPCGuideStep
{
    public ForgeClickPowerUpBtnStep()
    {

    }

    public override void StepProcess()
    {
        base.StepProcess();

        ForgeWindow window = GetTopWindow() as ForgeWindow;
        // Any other window on top ends the guide.
        if (window == null)
        {
            StepEnd();
            return;
        }
        GObject touchNode = window.mainNode.guideTouchNode;
        SetGestures(touchNode, touchNode);
    }
}
