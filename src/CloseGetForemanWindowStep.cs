using FairyGUI;
using EducationUI;

public class CloseGetForemanWindowStep : NPCGuideStep {
    public override void StepProcess() {
        base.StepProcess();

        GetForemanWindow window = GetTopWindow() as GetForemanWindow;
        // If the get-foreman window is already closed, the goal is met, so the step completes.
        if (window == null) {
            this.StepComplete();
            return;
        }
        // Points at the OK button of the get-foreman window on top.
        GObject gObject = window.mainNode.okBtn;
        this.SetGestures(gObject, gObject);
    }
}
