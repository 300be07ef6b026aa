/// <summary>
/// Before each dialogue text shows, switches the promote window's upgradeStarGuide to that text's
/// page, ending the step when the text or the window is missing.
/// </summary>
public class CowboyUpgradeStarNPCDialogueStep : NPCDialogueStep {
    public override void ShowTextPrepareEvent() {
        base.ShowTextPrepareEvent();

        GuideTextConfig textData = GetTextData(_playTextIndex);
        if (textData == null) {
            this.StepEnd();
            return;
        }
        string selectedPage = textData.SelectedPage;
        CowboyPromoteWindow window = (GetTopWindow() as CowboyPromoteWindow);
        if (window == null) {
            this.StepEnd();
            return;
        }
        window.mainNode.upgradeStarGuide.selectedPage = selectedPage;
    }
}
