/*
 * Guides a touch on the upgrade button of the team-choose window. The guide ends if that window is
 * not on top or it has no upgrade button.
 */
using EducationUI;
using FairyGUI;

public class ForgeClickQuickEntryStep : NPCGuideStep
{
    public ForgeClickQuickEntryStep()
    {

    }
    public override void StepProcess()
    {
        base.StepProcess();

        BattleTeamChooseWindow window = SingletonData<PopupManager>.Instance.GetTopWindow() as BattleTeamChooseWindow;
        if (window == null)
        {
            StepEnd();
            return;
        }

        // The button comes from the window's main node, so it is looked up fresh on each
        // StepProcess.
        UpgradeBtn button = window.mainNode.upgradeBtn;
        if (button == null)
        {
            StepEnd();
            return;
        }
        SetGestures(button, button);
    }
}
