/*
 * Dialogue step that unlocks the trade tab button, then completes at once if the configured tab
 * page is already selected; otherwise it points gestures at that page's tab button. Touch events
 * are refused.
 */
using EducationUI;

public class NPCTouchTradeDialogueStep : NPCDialogueStep
{
    public override void StepProcess()
    {
        base.StepProcess();
        EducationNode.educationNode.UnlockTabBtn("tradeTab");
        string tabPage = Config.TabNodeName;
        if (EducationNode.educationNode.page.selectedPage == tabPage)
        {
            StepComplete();
        }
        else
        {
            var tab = EducationNode.educationNode.getTabBtn(tabPage + "Tab");
            SetGestures(tab, tab);
        }
    }

    public override bool CanTouchEvent()
    {
        return false;
    }
}
