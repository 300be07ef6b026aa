/*
 * Runs the forge guide step that points the player at an item in the forge window's upgrade list.
 * StepProcess checks three things in order: the forge window is on top, its upgrade list has
 * children, and getCellNode returns a cell. If any check fails, the guide ends.
 */
using FairyGUI;
using EquipmentForgeUI;
using EducationUI;

public class ForgeChooseConsumeEquipStep : NPCGuideStep
{
    public ForgeChooseConsumeEquipStep()
    {

    }

    public override void StepProcess()
    {
        base.StepProcess();

        ForgeWindow forgeWindow = SingletonData<PopupManager>.Instance.GetTopWindow() as ForgeWindow;
        if (forgeWindow == null)
        {
            StepEnd();
            return;
        }

        ForgeUpgradeNode upgradeNode = forgeWindow.mainNode.tipsNode.upgradeNode;
        if (upgradeNode.upgradeList.GetChildren().Length == 0)
        {
            StepEnd();
            return;
        }

        GObject itemGObject = upgradeNode.getCellNode();
        if (itemGObject == null)
        {
            StepEnd();
            return;
        }
        // The same cell is passed as both SetGestures arguments, as the touch target and as the
        // node shown.
        SetGestures(itemGObject, itemGObject);
    }
}
