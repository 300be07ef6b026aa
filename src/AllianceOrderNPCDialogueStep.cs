/*
 * Dialogue step whose highlight is chosen per text entry: the SelectedPage of the current text
 * picks nothing, the train orders window's top time bar, or the first order cell. ShowTextEndEvent
 * shows the window's guide mask and moves the chosen graphics to sorting layer "21". StepComplete
 * hides the mask and moves the same graphics back to FairyGUI's default sorting layer. The choice
 * is kept in a field between the two calls, so StepComplete undoes only what the last
 * ShowTextEndEvent set up. StepEnd hides the education node's guide mask instead.
 */
using DG.Tweening;
using UnityEngine;
using FairyGUI;
using GameLib.NotificationCenter;

public class AllianceOrderNPCDialogueStep : NPCDialogueStep
{
    #region Instance Field

    /// <summary>
    /// SelectedPage of the text last shown, read by StepComplete to pick which highlight to undo;
    /// while it is still null, StepComplete matches no branch and only calls the base.
    /// </summary>
    private string        _selectedPage;

    #endregion

    #region Constructor

    public AllianceOrderNPCDialogueStep()
    {
    }

    #endregion

    #region Instance Methods

    public override void ShowTextEndEvent()
    {
        var text = this.GetTextData(this._playTextIndex);
        this._selectedPage = text.SelectedPage;

        // Any value other than "topNode" or "guideMask" changes nothing here, just like "none".
        if (this._selectedPage == "none")
        {
        }
        else if (this._selectedPage == "topNode")
        {
            var topWindow = this.GetTopWindow() as TrainOrdersWindow;
            if (!ObjectConvert.isNull(topWindow))
            {
                topWindow.mainNode.contentNode.guideMask.visible = true;
                var node = topWindow.mainNode.contentNode.topNode;
                // The three parts of the time bar are moved by setting each mesh renderer's
                // sorting layer name directly, while the order cell below goes through
                // Common.ChangeGraphicsLayer.
                node.timeBg.displayObject.graphics.meshRenderer.sortingLayerName = "21";
                node.clockIcon.displayObject.graphics.meshRenderer.sortingLayerName = "21";
                node.timeLabel.displayObject.graphics.meshRenderer.sortingLayerName = "21";
            }
        }
        else if (this._selectedPage == "guideMask")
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
        }

        base.ShowTextEndEvent();
    }

    public override void StepComplete()
    {
        // These branches mirror ShowTextEndEvent; the same _selectedPage value must reach here for
        // the layers set there to be put back.
        if (this._selectedPage == "none")
        {
        }
        else if (this._selectedPage == "topNode")
        {
            var topWindow = this.GetTopWindow() as TrainOrdersWindow;
            if (!ObjectConvert.isNull(topWindow))
            {
                topWindow.mainNode.contentNode.guideMask.visible = false;
                var node = topWindow.mainNode.contentNode.topNode;
                node.timeBg.displayObject.graphics.meshRenderer.sortingLayerName = FairyGUI.NGraphics.sortingLayer;
                node.clockIcon.displayObject.graphics.meshRenderer.sortingLayerName = FairyGUI.NGraphics.sortingLayer;
                node.timeLabel.displayObject.graphics.meshRenderer.sortingLayerName = FairyGUI.NGraphics.sortingLayer;
            }
        }
        else if (this._selectedPage == "guideMask")
        {
            var topWindow = this.GetTopWindow() as TrainOrdersWindow;
            if (!ObjectConvert.isNull(topWindow))
            {
                topWindow.mainNode.contentNode.guideMask.visible = false;

                var gObject = topWindow.mainNode.contentNode.trainOrderList.GetChildAt(0);
                var node    = gObject as TrainOrdersUI.TrainOrdersCellNode;
                if (!ObjectConvert.isNull(node))
                {
                    Common.ChangeGraphicsLayer(gObject.displayObject, FairyGUI.NGraphics.sortingLayer);
                }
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
