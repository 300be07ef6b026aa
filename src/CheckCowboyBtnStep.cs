/*
 * Makes sure the cowboy entry button is shown before the guide goes on. An empty cached package
 * named by the trigger completes the step at once. A missing or hidden button triggers a list
 * reload and the unlock animation instead of completing.
 */
using System.Collections.Generic;
using FairyGUI;
using GameLib.NotificationCenter;
using EducationUI;

public class CheckCowboyBtnStep : WaitTimeStep {
    public override void StepProcess() {
        base.StepProcess();

        int packageId = this.GuideConfig.Trigger.CowboyPackageId;
        // Zero means no package is named, so the count check is skipped.
        if (packageId != 0) {
            CowboyPackageDataHandler packageDataHandler = DataHandler<CowboyPackageDataHandler>.Instance;
            CowboyPackageData cowboyPackageData = packageDataHandler.GetCacheData(packageId);
            if (cowboyPackageData.Count == 0) {
                this.StepComplete();
                return;
            }
        }

        CowboyBtn cowboyBtn = EducationNode.educationNode.entryComboxBox.entryListNode.getBtn("cowboy") as CowboyBtn;
        if (cowboyBtn == null || cowboyBtn.visible == false) {
            NotificationCenter.Default.Post("UnlockSystemReloadList", null, new Dictionary<string, object>() {
                    { "cowboy", true },
                });
            EducationNode.educationNode.entryComboxBox.playUnlockAni();
        } else {
            this.StepComplete();
        }
    }
}
