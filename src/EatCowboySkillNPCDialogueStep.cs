/// <summary>
/// As each text prepares, saves isShowSlide as true and switches the promote window's guide status
/// to "maskSkills".
/// </summary>
public class EatCowboySkillNPCDialogueStep : NPCDialogueStep {
    public override void ShowTextPrepareEvent() {
        base.ShowTextPrepareEvent();

        Common.SetBoolToUserDefaults(true, "isShowSlide");
        CowboyPromoteWindow window = (GetTopWindow() as CowboyPromoteWindow);
        window.mainNode.guideStatus.selectedPage = "maskSkills";
    }
}
