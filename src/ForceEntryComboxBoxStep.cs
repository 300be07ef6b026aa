/// <summary>
/// Completes when the entry combo box is shown and fires its control button event when it is
/// hidden; any other state leaves the step waiting. Ends if the education screen is gone.
/// </summary>
public class ForceEntryComboxBoxStep : NPCDialogueStep {
    public override void StepProcess() {
        base.StepProcess();

        if (EducationUI.EducationNode.educationNode == null) {
            this.StepEnd();
            return;
        }

        EducationUI.EntryComboBox entryComboBox = EducationUI.EducationNode.educationNode.entryComboxBox;
        if (entryComboBox.state == BoxState.show) {
            this.StepComplete();
        } else if (entryComboBox.state == BoxState.hidden) {
            entryComboBox.controlBtnEvent();
        }
    }
}
