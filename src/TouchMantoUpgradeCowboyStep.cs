/*
 * Scrolls the manto list to the manto of the foreman to guide and records that scroll position on
 * the education screen. It then completes if the manto page is already shown, or points the
 * gesture at the manto tab otherwise.
 */
using System.Collections.Generic;
using GameLib.NotificationCenter;
using FairyGUI;
using EducationUI;

public class TouchMantoUpgradeCowboyStep : NPCDialogueStep {

    public override void StepProcess() {
        base.StepProcess();

        List<ForemanData> foremanList = DataHandler<ForemanDataHandler>.Instance.getInMantoForemansSort();
        ForemanData foremanData = null;
        foreach (ForemanData data in foremanList) {
            if (DataHandler<ForemanDataHandler>.Instance.getCanUpgradeLevelEatFoodDict(data.Id) != null) {
                foremanData = data;
                break;
            }
        }
        // Falls back to the first sorted in-manto foreman when none has an upgrade food entry.
        if (foremanData == null) {
            foremanData = foremanList[0];
        }
        int mantoId = foremanData.MantoId;
        MantoNode mantoNode = EducationNode.educationNode.GetChildByTabPage("manto") as MantoNode;
        if (mantoNode != null) {
            float posY = mantoNode.ScrollToCentre(mantoId, null);
            // A returned 0 is neither stored nor applied, so the list keeps its position.
            if (posY != 0) {
                EducationNode.educationNode.mantoListPosY = posY;
                mantoNode.list.scrollPane.SetPosY(posY, false);
            }
        }

        if (EducationNode.educationNode.page.selectedPage == "manto") {
            this.StepComplete();
        } else {
            EduTabButton eduTabButton = EducationNode.educationNode.getTabBtn(string.Format("{0}Tab", "manto"));
            this.SetGestures(eduTabButton, eduTabButton);
        }
    }

    public override bool CanTouchEvent() {
        return false;
    }
}
