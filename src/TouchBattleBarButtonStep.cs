/*
 * Guide step that sets gestures on the bar building button's icon when processing starts. From
 * construction on, it also listens for the hide-gestures notification and hides the global gesture
 * in reply. That reply happens only while IsGuidingStep holds, so the notification does nothing
 * while another step is guiding.
 */
using DG.Tweening;
using UnityEngine;
using FairyGUI;
using GameLib.NotificationCenter;

public class TouchBattleBarButtonStep : NPCGuideStep
{
    #region Constructor
    public TouchBattleBarButtonStep()
    {
        NotificationCenter.Default.Register("GuideInHideGesturesNotification", this, (msg) => { this.HideGesture(); });
    }
    #endregion

    #region Instance Methods
    public override void StepProcess()
    {
        base.StepProcess();

        var node  = EducationUI.EducationNode.educationNode.groundNode;
        var btn   = node.battePrepareGroundNode.barBuildingBtn.GetChild("icon");

        base.SetGestures(btn, btn, null);
    }

    private void HideGesture()
    {
        if (!this.IsGuidingStep())
        {
            return;
        }

        GlobalController.Instance.HideGesture();
    }

    #endregion
}
