/*
 * Holds the foreman window guide steps. The assign-button step finds its target cell through the
 * overridable GetForemanCellNode. It points the gesture at that cell's assign button and blocks
 * touch effects on the active list, completing whenever the window or cell is missing. The
 * change-button step reuses it with a different cell. Other steps point at the hire button through
 * the guide touch node, point at the improve button, or remind about hiring.
 */
using FairyGUI;
using GameLib.NotificationCenter;
using EducationUI;

public class TouchForemanAssignButtonStep : NPCGuideStep {
    public TouchForemanAssignButtonStep() {
    }

    /// <summary>
    /// The default target is the first cell of the manto list in the foreman window on top, or null
    /// without that window.
    /// </summary>
    protected virtual ForemanUI.ForemanCellNode GetForemanCellNode() {
        ForemanWindow window = GetTopWindow() as ForemanWindow;
        if (window == null) {
            return null;
        }
        ForemanUI.ForemanNode node = window.mainNode;
        ForemanUI.ForemanCellNode foremanCellNode = node.GetMantoFirstCellNode();
        return foremanCellNode;
    }

    public override void StepProcess() {
        base.StepProcess();

        ForemanWindow window = GetTopWindow() as ForemanWindow;
        if (window == null) {
            this.StepComplete();
            return;
        }
        ForemanUI.ForemanNode node = window.mainNode;
        // This is a virtual call, so a subclass's pick is used here.
        ForemanUI.ForemanCellNode foremanCellNode = GetForemanCellNode();
        if (foremanCellNode == null) {
            this.StepComplete();
            return;
        }
        GObject gObject = foremanCellNode.foremanButtons.assignButton;
        this.SetGestures(gObject, gObject);
        _mainList = node.activeList;
        this.ForbiddenTouchEffect(_mainList);
    }

    public override bool CanTouchEvent() {
        // NewbieGuide5 refuses touches; other guides keep the base behaviour.
        if( GuideConfig.Id == GuideId.NewbieGuide5 ) {
            return false;
        } else {
            return base.CanTouchEvent();
        }
    }
}


public class ForemanNodeClickHireButtonStep : NPCGuideStep
{
    public override void StepProcess() {
        base.StepProcess();

        ForemanWindow window = GetTopWindow() as ForemanWindow;
        GObject gObject = window.mainNode.guideTouch;
        // The gesture sits on the guide touch node while the hire button is the second target.
        this.SetGestures(gObject, window.mainNode.hireButton);
    }
}

public class RemindForemanNodeClickHireButtonStep : NPCGuideStep
{
    public RemindForemanNodeClickHireButtonStep() {
        NotificationCenter.Default.Register("GuideStepInTouchBlockButtonNotification", this, (NotificationMessage msg) => {
            CheckCanStepEnd();
        });
    }

    private void CheckCanStepEnd() {
        // Ends on a block-button touch only if a guide config is set.
        if( GuideConfig != null ) {
            StepEnd();
        }
    }

    public override void StepProcess() {
        base.StepProcess();
        ForemanWindow window = GetTopWindow() as ForemanWindow;
        GObject gObject = window.mainNode.guideTouch;
        this.SetGestures(gObject, window.mainNode.hireButton);
    }

}

public class TouchForemanImproveButtonStep : NPCGuideStep {
    public override void StepProcess() {
        base.StepProcess();

        ForemanWindow window = GetTopWindow() as ForemanWindow;
        GObject gObject = window.mainNode.currentNode.currentButtons.improveBtn;
        Common.SetBoolToUserDefaults(false, "isShowSlide");
        this.SetGestures(gObject, gObject);
    }
}

public class TouchForemanChangeButtonStep : TouchForemanAssignButtonStep {
    protected override ForemanUI.ForemanCellNode GetForemanCellNode() {
        // Takes the unassigned foremen (MantoId 0) and sorts them by grade from highest down, so
        // grades 1, 3, 2 become 3, 2, 1.
        var foremanDatas = DataHandler<ForemanDataHandler>.Instance.GetForemanList(x => x.MantoId == 0);
        foremanDatas.Sort((x, y) => -x.Grade.CompareTo(y.Grade));
        // With no unassigned foreman there is no cell, and the base step completes.
        if (foremanDatas.Count == 0) {
            return null;
        }
        var foremanData = foremanDatas[0];
        ForemanWindow window = GetTopWindow() as ForemanWindow;
        ForemanUI.ForemanNode node = window.mainNode;
        ForemanUI.ForemanCellNode foremanCellNode = node.GetForemanCellNode(foremanData);
        return foremanCellNode;
    }
}
