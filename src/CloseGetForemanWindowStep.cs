using FairyGUI;
using EducationUI;

public class CloseGetForemanWindowStep : NPCGuideStep {
    public override void StepProcess() {
        base.StepProcess();

        GetForemanWindow window = GetTopWindow() as GetForemanWindow;
        // Points at the OK button of the get-foreman window on top.
        GObject gObject = window.mainNode.okBtn;
        this.SetGestures(gObject, gObject);
    }
}
