/*
 * When the battle upgrade window is on top, points the gesture at its close button; otherwise the
 * guide ends.
 */
using EducationUI;
using FairyGUI;

public class TouchBattleUpgradeCloseButtonStep : NPCGuideStep
{
    public TouchBattleUpgradeCloseButtonStep()
    {

    }

    public override void StepProcess()
    {
        base.StepProcess();

        BattleUpgradeWindow window = GetTopWindow() as BattleUpgradeWindow;
        if (window == null)
        {
            StepEnd();
            return;
        }
        GObject button = window.mainNode.closeButton;
        SetGestures(button, button);
    }
}
