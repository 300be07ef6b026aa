/*
 * Points the gesture at the cowboy window's junior package button and blocks touch effects on its
 * package list; completes at once without a cowboy window.
 */
using FairyGUI;
using EducationUI;

public class TouchCardPackCellButtonStep : NPCGuideStep {
    public override void StepProcess() {
        base.StepProcess();

        CowboyWindow cowboyWindow = GetTopWindow() as CowboyWindow;
        if (cowboyWindow == null) {
            this.StepComplete();
            return;
        }

        GObject allPackageBtn = cowboyWindow.mainNode.getJuniorPackageBtn();
        this.SetGestures(allPackageBtn, allPackageBtn);
        _mainList = cowboyWindow.mainNode.cowboyPackageList;
        this.ForbiddenTouchEffect(_mainList);
    }
}
