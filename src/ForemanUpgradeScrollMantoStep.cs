/*
 * Picks the foreman to guide and stores its manto id in the guide config's ExtraData under
 * "mantoId". It then scrolls the manto list to centre that manto, blocking touch effects on the
 * list, and completes when the scroll finishes.
 */
using DG.Tweening;
using EducationUI;

public class ForemanUpgradeScrollMantoStep : NPCGuideStep {

    public override void StepPrepare() {
        base.StepPrepare();
        var foremanList = DataHandler<ForemanDataHandler>.Instance.getInMantoForemansSort();
        ForemanData foremanData = null;
        foreach (var data in foremanList) {
            if (DataHandler<ForemanDataHandler>.Instance.getCanUpgradeLevelEatFoodDict(data.Id) != null) {
                foremanData = data;
                break;
            }
        }
        // When no in-manto foreman has an upgrade food entry, the first one in the sorted list is
        // used.
        if (foremanData == null) {
            foremanData = foremanList[0];
        }
        int mantoId = foremanData.MantoId;
        this.GuideConfig.ExtraData["mantoId"] = mantoId;
        MantoNode mantoNode = EducationNode.educationNode.GetChildByTabPage("manto") as MantoNode;
        _mainList = mantoNode.list;
        this.ForbiddenTouchEffect(_mainList);
        mantoNode.ScrollToCentre(mantoId, ScrollToCentreEvent);
    }

    private void ScrollToCentreEvent() {
        // The scroll callback can fire after the step is destroyed, so completing is skipped then.
        if (_isDestroyed) {
            return;
        }

        this.StepComplete();
    }
}
