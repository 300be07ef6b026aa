/*
 * Guides the player to the tab named in Config.TabNodeName, completing at once when that page is
 * already shown.
 */
using DG.Tweening;
using GameLib.NotificationCenter;
using FairyGUI;
using EducationUI;

public class ChangeTabStep : NPCGuideStep {
    public override void StepPrepare() {
        base.StepPrepare();

        string targetPage = Config.TabNodeName;
        if (EducationNode.educationNode.page.selectedPage == targetPage) {
            this.StepComplete();
        } else {
            // The button key is the page name plus "Tab", so page "manto" looks up "mantoTab".
            EduTabButton eduTabButton = EducationNode.educationNode.getTabBtn(string.Format("{0}Tab", targetPage));
            this.SetGestures(eduTabButton, eduTabButton);
        }
    }
}
