/*
 * Points the gesture at the orders chest reward window's close button, ending the step when that
 * window isn't on top.
 */
using FairyGUI;
using EducationUI;

public class TouchOrdersChestRewardOKButtonStep : NPCGuideStep {
    public override void StepProcess() {
        base.StepProcess();

        OrdersChestRewardWindow window = GetTopWindow() as OrdersChestRewardWindow;
        if (window == null) {
            this.StepEnd();
            return;
        }
        GObject ok = window.mainNode.contentNode.closeButton;
        this.SetGestures(ok, ok);
    }

    public override bool CanTouchEvent() {
        return false;
    }
}
