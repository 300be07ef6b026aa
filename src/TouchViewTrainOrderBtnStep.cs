/*
 * Guide step that, when processing starts, takes the first child of the train orders window's
 * order list and sets gestures on its view button.
 */
using DG.Tweening;
using UnityEngine;
using FairyGUI;
using GameLib.NotificationCenter;

public class TouchViewTrainOrderBtnStep : NPCGuideStep
{
    #region Constructor

    public TouchViewTrainOrderBtnStep()
    {
    }

    #endregion

    #region Instance Methods

    public override void StepProcess()
    {
        base.StepProcess();

        var topWindow = this.GetTopWindow() as TrainOrdersWindow;
        var gObject   = topWindow.mainNode.contentNode.trainOrderList.GetChildAt(0);
        var node      = gObject as TrainOrdersUI.TrainOrdersCellNode;

        // Stays null unless the first child is an order cell; the else branch returns before a
        // null button could reach SetGestures.
        GObject btn = null;

        // When the first cell is not a TrainOrdersCellNode, the step completes without a gesture.
        if (node != null)
        {
            btn = node.viewBtn;
        }
        else
        {
            this.StepComplete();
            return;
        }

        base.SetGestures(btn, btn, null);
    }

    #endregion

    #region Private Methods

    #endregion
}
