/// <summary>
/// Before each dialogue text shows, sets the promote window's guide status to the page named by the
/// current text.
/// </summary>
public class UpgradeNPCDialogueStep : NPCDialogueStep {
    public override void ShowTextPrepareEvent() {
        base.ShowTextPrepareEvent();

        GuideTextConfig textData = GetTextData(_playTextIndex);
        string selectedPage = textData.SelectedPage;
        CowboyPromoteWindow window = (GetTopWindow() as CowboyPromoteWindow);
        window.mainNode.guideStatus.selectedPage = selectedPage;
    }
}
