using DG.Tweening;
using GameLib.NotificationCenter;
using FairyGUI;
using EducationUI;

/// <summary>
/// Points at the "dailyQuestsEntry" button inside the entry drop-down. The setup runs in
/// StepPrepare, not StepProcess.
/// </summary>
public class TouchDailyQuestsButtonStep : NPCGuideStep {

    public override void StepPrepare() {
        base.StepPrepare();

        GlobalController.Instance.GuideLayer.background.visible = true;
        EducationNode.educationNode.entryComboxBox.dropEntryList(() => {
            // Runs after the drop-down animation, and a destroyed step must not set gestures.
            if (this._isDestroyed) {
                return;
            }
            QuestsBtn dailyRewardBtn = EducationNode.educationNode.entryComboxBox.entryListNode.getBtn("dailyQuestsEntry") as QuestsBtn;
            // A missing button ends the step, which also hides the background shown above.
            if (dailyRewardBtn == null) {
                this.StepEnd();
                return;
            }
            this.SetGestures(dailyRewardBtn.guideTouch, dailyRewardBtn.guideTouch);
            Common.ChangeGraphicsLayer(dailyRewardBtn.displayObject, "21");
        });
    }

    public override void StepEnd() {
        // Each exit looks the button up again by key, since it may no longer exist.
        QuestsBtn dailyRewardBtn = EducationNode.educationNode.entryComboxBox.entryListNode.getBtn("dailyQuestsEntry") as QuestsBtn;
        if (dailyRewardBtn != null) {
            Common.ChangeGraphicsLayer(dailyRewardBtn.displayObject, FairyGUI.NGraphics.sortingLayer);
        }
        GlobalController.Instance.GuideLayer.background.visible = false;
        base.StepEnd();
    }

    public override void StepComplete() {
        QuestsBtn dailyRewardBtn = EducationNode.educationNode.entryComboxBox.entryListNode.getBtn("dailyQuestsEntry") as QuestsBtn;
        if (dailyRewardBtn != null) {
            Common.ChangeGraphicsLayer(dailyRewardBtn.displayObject, FairyGUI.NGraphics.sortingLayer);
        }
        GlobalController.Instance.GuideLayer.background.visible = false;
        base.StepComplete();
    }
}
