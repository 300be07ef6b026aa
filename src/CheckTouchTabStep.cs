/*
 * Guide step that completes at once when the education node's page controller already shows the
 * tab named in Config.TabNodeName; otherwise it sets gestures on that tab's button.
 */
using DG.Tweening;
using UnityEngine;
using FairyGUI;
using GameLib.NotificationCenter;

public class CheckTouchTabStep : NPCGuideStep
{
    #region Constructor

    public CheckTouchTabStep()
    {
    }

    #endregion

    #region Instance Methods

    public override void StepPrepare()
    {
        base.StepPrepare();

        var page = Config.TabNodeName;
        if (EducationUI.EducationNode.educationNode.page.selectedPage == page)
        {
            this.StepComplete();
        }
        else
        {
            // The button name is the page name plus "Tab", so page "battle" looks up "battleTab".
            var tabButton = EducationUI.EducationNode.educationNode.getTabBtn(string.Format("{0}Tab", page));
            base.SetGestures(tabButton, tabButton, null);
        }
    }

    #endregion
}
