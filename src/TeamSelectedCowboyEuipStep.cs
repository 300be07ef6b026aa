/*
 * Guides a touch on a hero's equipment button inside the education node's battle prepare node, not
 * inside a popup window. The node scrolls to the hero cell first, and the gesture is set in the
 * scroll callback.
 */
using DG.Tweening;
using EducationUI;

public class TeamSelectedCowboyEuipStep : NPCGuideStep
{
    public TeamSelectedCowboyEuipStep()
    {

    }

    public override void StepProcess()
    {
        base.StepProcess();

        BattlePrepareNode battlePrepareNode = EducationNode.educationNode.battlePrepareNode ;
        BattlePrepareHeroCellNode heroCellNode = battlePrepareNode.getHeroCellNode();

        battlePrepareNode.ScrollToHeroCellNode(heroCellNode, delegate
        {
            BattlePrepareSelectButton button = heroCellNode.equipmentButton;
            if (button == null)
            {
                StepEnd();
                return;
            }
            // The gesture uses the button's background object rather than the button itself.
            SetGestures(button.bg, button.bg);
        });
    }
}
