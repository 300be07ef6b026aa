/*
 * Shows the guide background and points the gesture at the education screen's daily reward button,
 * lifting it to sorting layer "21" so it sits above the background. The step ends if the button is
 * missing. Both StepEnd and StepComplete restore the button's layer and hide the background again.
 */
using GameLib.NotificationCenter;

public class TouchDailyRewardsButtonNPCDialogueStep : NPCGuideStep {
    public override bool CanTouchEvent() {
        return false;
    }

    public override void StepProcess() {
        base.StepProcess();
        // The background is shown before the null check, so StepEnd hides it again on that path.
        GlobalController.Instance.GuideLayer.background.visible = true;
        EducationUI.DailyRewardBtn dailyRewardBtn = EducationUI.EducationNode.educationNode.dailyRewardBtn;
        // A null button ends the step, and StepEnd's own null check then skips the layer reset.
        if (dailyRewardBtn == null) {
            this.StepEnd();
            return;
        }
        this.SetGestures(dailyRewardBtn.guideTouch, dailyRewardBtn.guideTouch);
        Common.ChangeGraphicsLayer(dailyRewardBtn.displayObject, "21");
    }

    public override void StepEnd() {
        EducationUI.DailyRewardBtn dailyRewardBtn = EducationUI.EducationNode.educationNode.dailyRewardBtn;
        if (dailyRewardBtn != null) {
            Common.ChangeGraphicsLayer(dailyRewardBtn.displayObject, FairyGUI.NGraphics.sortingLayer);
        }
        GlobalController.Instance.GuideLayer.background.visible = false;
        base.StepEnd();
    }

    public override void StepComplete() {
        EducationUI.DailyRewardBtn dailyRewardBtn = EducationUI.EducationNode.educationNode.dailyRewardBtn;
        if (dailyRewardBtn != null) {
            Common.ChangeGraphicsLayer(dailyRewardBtn.displayObject, FairyGUI.NGraphics.sortingLayer);
        }
        GlobalController.Instance.GuideLayer.background.visible = false;
        base.StepComplete();
    }
}
