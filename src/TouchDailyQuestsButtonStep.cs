/*
 * Guides the player to the daily quests entry. On prepare it shows the guide background and drops
 * the entry list. After the drop it points the gesture at the quests button and raises it to
 * sorting layer "21". StepEnd and StepComplete each put the button back on FairyGUI's sorting
 * layer and hide the background.
 */
using DG.Tweening;
using GameLib.NotificationCenter;
using FairyGUI;
using EducationUI;

public class TouchDailyQuestsButtonStep : NPCGuideStep {

    public override void StepPrepare() {
        base.StepPrepare();

        GlobalController.Instance.GuideLayer.background.visible = true;
        EducationNode.educationNode.entryComboxBox.dropEntryList(() => {
            // The drop callback can outlive the step, so a destroyed step ignores it.
            if (this._isDestroyed) {
                return;
            }
            QuestsBtn dailyQuestsBtn = EducationNode.educationNode.entryComboxBox.entryListNode.getBtn("dailyQuestsEntry") as QuestsBtn;
            // Without the quests button there is nothing to point at, so the step ends.
            if (dailyQuestsBtn == null) {
                this.StepEnd();
                return;
            }
            this.SetGestures(dailyQuestsBtn.guideTouch, dailyQuestsBtn.guideTouch);
            Common.ChangeGraphicsLayer(dailyQuestsBtn.displayObject, "21");
        });
    }

    public override void StepEnd() {
        QuestsBtn dailyQuestsBtn = EducationNode.educationNode.entryComboxBox.entryListNode.getBtn("dailyQuestsEntry") as QuestsBtn;
        if (dailyQuestsBtn != null) {
            Common.ChangeGraphicsLayer(dailyQuestsBtn.displayObject, FairyGUI.NGraphics.sortingLayer);
        }
        GlobalController.Instance.GuideLayer.background.visible = false;
        base.StepEnd();
    }

    public override void StepComplete() {
        QuestsBtn dailyQuestsBtn = EducationNode.educationNode.entryComboxBox.entryListNode.getBtn("dailyQuestsEntry") as QuestsBtn;
        if (dailyQuestsBtn != null) {
            Common.ChangeGraphicsLayer(dailyQuestsBtn.displayObject, FairyGUI.NGraphics.sortingLayer);
        }
        GlobalController.Instance.GuideLayer.background.visible = false;
        base.StepComplete();
    }
}
