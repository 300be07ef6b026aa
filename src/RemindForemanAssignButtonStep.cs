/*
 * Reminds the player to tap the assign button on the first manto foreman cell in the foreman
 * window. Notifications hide the gesture while guiding and end the step when a block button is
 * touched, as long as a guide config is loaded. StepEnd asks the education screen to recheck
 * whether to keep reminding about foreman upgrades before the base step ends.
 */
using FairyGUI;
using GameLib.NotificationCenter;
using EducationUI;

public class RemindForemanAssignButtonStep : NPCGuideStep {
    public RemindForemanAssignButtonStep() {
        NotificationCenter.Default.Register("GuideInHideGesturesNotification", this, (NotificationMessage msg) => {
            HideGesture();
        });
        NotificationCenter.Default.Register("GuideStepInTouchBlockButtonNotification", this, (NotificationMessage msg) => {
            CheckCanStepEnd();
        });
    }

    private void CheckCanStepEnd() {
        // The step only ends when a guide config is set; without one the notification is ignored.
        if( GuideConfig != null ) {
            StepEnd();
        }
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
        ForemanWindow window = GetTopWindow() as ForemanWindow;
        if (window == null) {
            this.StepEnd();
            return;
        }
        ForemanUI.ForemanNode node = window.mainNode;
        ForemanUI.ForemanCellNode foremanCellNode = node.GetMantoFirstCellNode();
        if (foremanCellNode == null) {
            this.StepEnd();
            return;
        }
        GObject gObject = foremanCellNode.foremanButtons.assignButton;
        this.SetGestures(gObject, gObject);
        _mainList = node.activeList;
        // Blocks touch effects on the active list while the gesture shows.
        this.ForbiddenTouchEffect(_mainList);
    }

    public override void StepComplete() {
        base.StepComplete();
        // After completing, clears every active cell's mask page to "none"; with no foreman window
        // on top, it ends instead.
        ForemanWindow window = GetTopWindow() as ForemanWindow;
        ForemanUI.ForemanNode node = window != null ? window.mainNode : null;
        if (node == null) {
            this.StepEnd();
            return;
        }
        foreach (ForemanUI.ForemanCellNode cell in node.activeList.GetChildren()) {
            cell.maskStatus.selectedPage = "none";
        }
    }

    public override void StepEnd() {
        if (EducationNode.educationNode != null) {
            EducationNode.educationNode.CheckHasToRemainUpgradeForeman();
        }

        base.StepEnd();
    }
}
