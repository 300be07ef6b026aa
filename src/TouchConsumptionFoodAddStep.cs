/*
 * Sets the promote window's egg-use node count to Config.ConsumeFoodCount, with 0 as the second
 * argument.
 */
using FairyGUI;
using EducationUI;

public class TouchConsumptionFoodAddStep : NPCGuideStep {
    public override void StepProcess() {
        base.StepProcess();

        CowboyPromoteWindow topWindow = (GetTopWindow() as CowboyPromoteWindow);

        topWindow.mainNode.upgradeLevelNode.useEggNode.setCount(Config.ConsumeFoodCount, 0);
    }
}
