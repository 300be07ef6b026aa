/*
 * Guide step that opens the entry combo box list and points the player at its "cowboy" button.
 * Preparation shows the guide layer's background and drops the list. The drop callback sets
 * gestures on the button's guideTouch area and raises the button to sorting layer "21"; if the
 * button is missing, the step ends. StepEnd and StepComplete both undo this setup: they move the
 * button back to FairyGUI's default sorting layer and hide the background.
 */
using DG.Tweening;
using UnityEngine;
using FairyGUI;
using GameLib.NotificationCenter;

public class TouchCardPackButtonStep : NPCGuideStep
{
    #region Constructor
    public TouchCardPackButtonStep()
    {
    }
    #endregion

    #region Instance Methods
    public override void StepPrepare()
    {
        base.StepPrepare();

        GlobalController.Instance.GuideLayer.background.visible = true;
        EducationUI.EducationNode.educationNode.entryComboxBox.dropEntryList(delegate ()
        {
            if (_isDestroyed)
            {
                return;
            }

            var node = EducationUI.EducationNode.educationNode.entryComboxBox.entryListNode.getBtn("cowboy") as EducationUI.CowboyBtn;
            if (node == null)
            {
                // Ending here goes through the StepEnd override below, which hides the background
                // shown at the start of preparation.
                this.StepEnd();
                return;
            }

            base.SetGestures(node.guideTouch, node.guideTouch, null);
            // Layer "21" lifts the button; the same "cowboy" lookup in StepEnd and StepComplete
            // restores the default layer.
            Common.ChangeGraphicsLayer(node.displayObject, "21");
        });
    }

    public override void StepEnd()
    {
        var node = EducationUI.EducationNode.educationNode.entryComboxBox.entryListNode.getBtn("cowboy") as EducationUI.CowboyBtn;
        if (node != null)
        {
            Common.ChangeGraphicsLayer(node.displayObject, NGraphics.sortingLayer);
        }
        GlobalController.Instance.GuideLayer.background.visible = false;

        base.StepEnd();
    }

    public override void StepComplete()
    {
        var node = EducationUI.EducationNode.educationNode.entryComboxBox.entryListNode.getBtn("cowboy") as EducationUI.CowboyBtn;
        if (node != null)
        {
            Common.ChangeGraphicsLayer(node.displayObject, NGraphics.sortingLayer);
        }
        GlobalController.Instance.GuideLayer.background.visible = false;

        base.StepComplete();
    }

    #endregion
}
