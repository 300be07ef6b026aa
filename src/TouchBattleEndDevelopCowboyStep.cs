/*
 * Points the gesture at the PVE battle result window's confirm button, ending the step when that
 * window isn't on top.
 */
using FairyGUI;
using EducationUI;

public class TouchBattleEndDevelopCowboyStep : NPCGuideStep {
    public override void StepProcess() {
        base.StepProcess();

        BattleOverUI.BattlePVEResultWindow battleResultWindow = (GetTopWindow() as BattleOverUI.BattlePVEResultWindow);
        if (battleResultWindow == null) {
            this.StepEnd();
            return;
        }
        GObject gObject = battleResultWindow.mainNode.confirmButton;
        this.SetGestures(gObject, gObject);
    }
}
