/*
 * Has the player tap a manto cell's foreman upgrade button three times. Two notifications drive
 * it. One hides the gesture while this step is guiding. The other counts each upgrade tap and
 * either re-runs StepProcess to point at the button again or completes on the third tap.
 */
using DG.Tweening;
using GameLib.NotificationCenter;
using FairyGUI;
using EducationUI;

public class ClickUpgradeButtonStep : NPCGuideStep {
    /// <summary>
    /// Counts upgrade-button taps; the third tap, when index reaches 3, completes the step.
    /// </summary>
    private int index;

    public ClickUpgradeButtonStep() {
        NotificationCenter.Default.Register("GuideInHideGesturesNotification", this, (NotificationMessage msg) => {
            HideGesture();
        });
        NotificationCenter.Default.Register("GuideTouchMantoUpgradeBtnNotification", this, (NotificationMessage msg) => {
            index++;
            if (index >= 3) {
                StepComplete();
            } else {
                StepProcess();
            }
        });
    }

    private void HideGesture() {
        var isGuiding = IsGuidingStep();
        if (!isGuiding) {
            return;
        }
        GlobalController.Instance.HideGesture();
    }

    public override void StepProcess() {
        base.StepProcess();

        int mantoId = DictionaryConvert.intValue(this.GuideConfig.ExtraData, "mantoId", 0);
        MantoNode mantoNode = EducationNode.educationNode.GetChildByTabPage("manto") as MantoNode;
        MantoCellNode node = mantoNode.GetMantoCellNode(mantoId);
        GObject gObject = node.activateNode.foremanNode.eduUpNode.upgradeBtn;
        ButtonUI.SmallUpgradeButton upgradeButton = node.activateNode.foremanNode.eduUpNode.upgradeBtn as ButtonUI.SmallUpgradeButton;

        // A disabled button can't be tapped, so the step completes instead of waiting.
        if (upgradeButton.status.selectedPage == "disable") {
            this.StepComplete();
            return;
        }
        this.SetGestures(gObject, gObject);
    }
}
