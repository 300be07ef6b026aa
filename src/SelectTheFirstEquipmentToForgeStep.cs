/*
 * Guides a touch on the forge button of the first prepared equipment cell in the equipment window
 * on top. The guide ends when no cell is found.
 */
using EducationUI;
using FairyGUI;

public class SelectTheFirstEquipmentToForgeStep : NPCGuideStep
{
    public SelectTheFirstEquipmentToForgeStep()
    {

    }

    public override void StepProcess()
    {
        base.StepProcess();

        BattlePrepareEquipWindow window = GetTopWindow() as BattlePrepareEquipWindow;

        BattlePrepareEquipmentCellNode cellNode = window.mainNode.getPrepareEquipmentCellNode();
        if (cellNode == null)
        {
            StepEnd();
            return;
        }

        // The forge button serves as both touch target and shown node.
        SetGestures(cellNode.forgeButton, cellNode.forgeButton);
    }
}
