/*
 * Guide step that shows or hides the battle window's guide mask node according to
 * Config.ShowGuide, then completes at once; if the top window is not a battle window, the step
 * ends without touching any mask.
 */
using DG.Tweening;
using UnityEngine;
using FairyGUI;
using GameLib.NotificationCenter;
using Battle;

public class BattleShowGuideMaskStep : NPCGuideStep
{
    #region Constructor
    public BattleShowGuideMaskStep()
    {
    }
    #endregion

    #region Instance Methods

    public override void StepProcess()
    {
        base.StepProcess();

        var topWindow = GetTopWindow() as BattleWindow;
        if (topWindow == null)
        {
            this.StepEnd();
            return;
        }

        var visible = Config.ShowGuide;
        topWindow.mainNode.guideMaskNode.visible = visible;

        this.StepComplete();
    }

    #endregion
}
