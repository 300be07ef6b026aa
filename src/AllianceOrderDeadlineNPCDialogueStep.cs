/*
 * Dialogue step that highlights the first train order once its text has shown. It turns on the
 * train orders window's guide mask and moves that cell's graphics to sorting layer "21". On
 * completion it hides the mask and moves the cell back to FairyGUI's default sorting layer. Both
 * halves act only when the top window is a TrainOrdersWindow and the first list child is a
 * TrainOrdersCellNode. StepEnd hides a different mask, the education node's, if that node exists.
 */
using DG.Tweening;
using UnityEngine;
using FairyGUI;
using GameLib.NotificationCenter;

public class AllianceOrderDeadlineNPCDialogueStep : NPCDialogueStep
{
    #region Constructor

    public AllianceOrderDeadlineNPCDialogueStep()
    {
    }

    #endregion

    #region Instance Methods

    public override void ShowTextEndEvent()
    {
        var topWindow = this.GetTopWindow() as TrainOrdersWindow;
        if (!ObjectConvert.isNull(topWindow))
        {
            topWindow.mainNode.contentNode.guideMask.visible = true;

            var gObject = topWindow.mainNode.contentNode.trainOrderList.GetChildAt(0);
            var node    = gObject as TrainOrdersUI.TrainOrdersCellNode;
            if (!ObjectConvert.isNull(node))
            {
                Common.ChangeGraphicsLayer(gObject.displayObject, "21");
            }
        }

        base.ShowTextEndEvent();
    }

    public override void StepComplete()
    {
        var topWindow = this.GetTopWindow() as TrainOrdersWindow;
        if (!ObjectConvert.isNull(topWindow))
        {
            topWindow.mainNode.contentNode.guideMask.visible = false;

            var gObject = topWindow.mainNode.contentNode.trainOrderList.GetChildAt(0);
            var node    = gObject as TrainOrdersUI.TrainOrdersCellNode;
            if (!ObjectConvert.isNull(node))
            {
                // Undoes the layer change from ShowTextEndEvent, but only if a TrainOrdersWindow
                // is still on top at completion.
                Common.ChangeGraphicsLayer(gObject.displayObject, FairyGUI.NGraphics.sortingLayer);
            }
        }

        base.StepComplete();
    }

    public override void StepEnd()
    {
        if (EducationUI.EducationNode.educationNode != null)
        {
            EducationUI.EducationNode.educationNode.guideMask.visible = false;
        }

        base.StepEnd();
    }

    #endregion
}
