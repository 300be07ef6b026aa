/*
 * Guides the player to a hero's equipment button in the battle upgrade window. StepProcess finds
 * the hero cell, scrolls to it, and sets the gesture only inside the scroll callback. A missing
 * window, cell or button ends the guide.
 */
using EducationUI;
using DG.Tweening;

public class ForgeSelectedCowboyEquipStep : NPCGuideStep
{
    public ForgeSelectedCowboyEquipStep()
    {

    }

    public override void StepProcess()
    {
        base.StepProcess();

        BattleUpgradeWindow window = SingletonData<PopupManager>.Instance.GetTopWindow() as BattleUpgradeWindow;
        if (window == null)
        {
            StepEnd();
            return;
        }
        BattlePrepareHeroCellNode heroCellNode = window.getHeroCellNode();
        if (heroCellNode == null)
        {
            StepEnd();
            return;
        }
        // The button is read inside the callback, after the scroll has finished. That way the
        // gesture is placed on the cell in its scrolled position.
        window.mainNode.ScrollToHeroCellNode(heroCellNode, delegate
        {
            BattlePrepareSelectButton button = heroCellNode.equipmentButton;
            if (button == null)
            {
                StepEnd();
                return;
            }
            SetGestures(button, button);
        });
    }
}
