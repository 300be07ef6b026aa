/*
 * Saves isShowSlide as true, then points the gesture at the first food-list node in the promote
 * window that has food data.
 */
using FairyGUI;
using EducationUI;

public class TouchConsumptionFoodButtonStep : NPCGuideStep {
    public override void StepProcess() {
        base.StepProcess();

        Common.SetBoolToUserDefaults(true, "isShowSlide");
        CowboyPromoteWindow topWindow = (GetTopWindow() as CowboyPromoteWindow);
        GObject gObject = null;
        // The first match wins; if no node has food, gObject stays null.
        foreach (CowboyPackUI.HiredNode node in topWindow.mainNode.upgradeLevelNode.foodList.GetChildren()) {
            if (node.foodNode.foodData != null) {
                gObject = node;
                break;
            }
        }
        this.SetGestures(gObject, gObject);
    }
}
