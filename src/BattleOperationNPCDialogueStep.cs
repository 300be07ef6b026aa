/*
 * Guide step that fits the battle window's guide mask cut-outs over battle controls. StepPrepare
 * reads the page name from Config and sets it on the mask's position controller. For step1 to
 * step4 it calls HighlightTarget to size and move a mask window onto one control; step4 uses two
 * windows. HighlightTarget maps the control's rectangle into root coordinates, then into the mask
 * window's parent space. If no battle window is on top, the step ends at once.
 */
using DG.Tweening;
using UnityEngine;
using FairyGUI;
using GameLib.NotificationCenter;
using Battle;

public class BattleOperationNPCDialogueStep : NPCGuideStep
{
    #region Constructor

    public BattleOperationNPCDialogueStep()
    {
    }

    #endregion

    #region Instance Methods

    public override void StepPrepare()
    {
        base.StepPrepare();

        var page = Config.PageName;
        var topWindow = GetTopWindow() as BattleWindow;
        if (topWindow == null)
        {
            this.StepEnd();
            return;
        }
        // Other page names still set the controller but move no mask window.
        topWindow.mainNode.guideMaskNode.maskPositionStatus.selectedPage = page;

        if (page == "step1")
        {
            this.HighlightTarget(topWindow.mainNode.guideMaskNode.window, topWindow.mainNode.leftSwingNode.bulletListNode);
        }
        else if (page == "step2")
        {
            this.HighlightTarget(topWindow.mainNode.guideMaskNode.window, topWindow.mainNode.equipmentSkillButtonNode);
        }
        else if (page == "step3")
        {
            this.HighlightTarget(topWindow.mainNode.guideMaskNode.window, topWindow.mainNode.shootAndSkillNode.heroSkillNode);
        }
        else if (page == "step4")
        {
            this.HighlightTarget(topWindow.mainNode.guideMaskNode.window, topWindow.mainNode.leftSwingNode.bgBottom);
            this.HighlightTarget(topWindow.mainNode.guideMaskNode.window2, topWindow.mainNode.shootAndSkillNode.shootButton);
        }
    }

    public void HighlightTarget(GObject targetObj, GObject areaObj)
    {
        var topWindow = GetTopWindow() as BattleWindow;
        if (topWindow == null)
        {
            return;
        }

        var worldRect = Rect.zero;
        // A parentless object maps its rectangle from its own space; otherwise x and y lie in the
        // parent's space, so the parent does the mapping to GRoot.
        if (areaObj.parent == null)
        {
            worldRect = areaObj.TransformRect(new Rect(areaObj.x, areaObj.y, areaObj.actualWidth, areaObj.actualHeight), GRoot.inst);
        }
        else
        {
            worldRect = areaObj.parent.TransformRect(new Rect(areaObj.x, areaObj.y, areaObj.actualWidth, areaObj.actualHeight), GRoot.inst);
        }
        // Converts from root space into the space the mask window lives in, so size and xy can be
        // assigned directly.
        worldRect = GRoot.inst.TransformRect(worldRect, targetObj.parent);

        targetObj.size = worldRect.size;

        var offsetX = 0f;
        var offsetY = 0f;

        // With pivot as anchor, x and y mark the pivot point, so the top-left lies pivot times
        // size back; width 100 and pivotX 0.5 give offsetX -50.
        if (areaObj.pivotAsAnchor)
        {
            offsetX = areaObj.width * -areaObj.pivotX;
            offsetY = areaObj.height * -areaObj.pivotY;
        }

        targetObj.xy = new Vector2(worldRect.position.x + offsetX, worldRect.position.y + offsetY);
    }

    #endregion
}
