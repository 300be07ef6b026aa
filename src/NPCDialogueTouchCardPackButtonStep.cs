/*
 * Guides the player to the cowboy button in the dropped-down entry list. It shows the guide layer
 * background and drops the list. Once the drop finishes, it points the gesture at the button and
 * lifts it to sorting layer "21" above the background. StepEnd and StepComplete both restore the
 * button's layer and hide the background, so either exit leaves the screen as it was.
 */
using DG.Tweening;
using GameLib.NotificationCenter;
using FairyGUI;
using EducationUI;

public class NPCDialogueTouchCardPackButtonStep : NPCGuideStep {
    public override void StepProcess() {
        base.StepProcess();

        int packageId = this.GuideConfig.Trigger.CowboyPackageId;
        // Zero means no package is named; an empty cached package skips the guide by completing.
        if (packageId != 0) {
            CowboyPackageDataHandler packageDataHandler = DataHandler<CowboyPackageDataHandler>.Instance;
            CowboyPackageData cowboyPackageData = packageDataHandler.GetCacheData(packageId);
            if (cowboyPackageData.Count == 0) {
                this.StepComplete();
                return;
            }
        }

        GlobalController.Instance.GuideLayer.background.visible = true;
        EducationNode.educationNode.entryComboxBox.dropEntryList(() => {
            // The drop callback may arrive after the step is destroyed, and then it does nothing.
            if (this._isDestroyed) {
                return;
            }

            CowboyBtn cowboyBtn = EducationNode.educationNode.entryComboxBox.entryListNode.getBtn("cowboy") as CowboyBtn;
            if (cowboyBtn == null) {
                this.StepEnd();
            } else {
                this.SetGestures(cowboyBtn.guideTouch, cowboyBtn.guideTouch);
                Common.ChangeGraphicsLayer(cowboyBtn.displayObject, "21");
            }
        });
    }

    public override bool CanTouchEvent() {
        return false;
    }

    public override void StepEnd() {
        CowboyBtn cowboyBtn = EducationNode.educationNode.entryComboxBox.entryListNode.getBtn("cowboy") as CowboyBtn;
        if (cowboyBtn != null) {
            // Puts the button back on FairyGUI's shared sorting layer, undoing the "21" raise.
            Common.ChangeGraphicsLayer(cowboyBtn.displayObject, FairyGUI.NGraphics.sortingLayer);
        }

        GlobalController.Instance.GuideLayer.background.visible = false;
        base.StepEnd();
    }

    public override void StepComplete() {
        CowboyBtn cowboyBtn = EducationNode.educationNode.entryComboxBox.entryListNode.getBtn("cowboy") as CowboyBtn;
        if (cowboyBtn != null) {
            Common.ChangeGraphicsLayer(cowboyBtn.displayObject, FairyGUI.NGraphics.sortingLayer);
        }

        GlobalController.Instance.GuideLayer.background.visible = false;
        base.StepComplete();
    }
}
