/*
 * Provides the NPC guide steps for the raid entry, bag and decoration screens. The entry-list
 * steps turn on the guide background, open the entry combo box, and only in its callback look up
 * the button by key, point at it and move it to graphics layer "21". Their StepEnd and
 * StepComplete overrides look the button up again, put it back on NGraphics.sortingLayer and hide
 * the background before calling the base. The other steps point at a control in the top window or
 * the weapon node.
 */
using Google.Protobuf.Collections;
using DG.Tweening;
using GameLib.NotificationCenter;
using FairyGUI;
using PVEUI;
using BackpackUI;
using EducationUI;
using SetDecorationUI;
using CommonUI;
using Battle;

public class TouchRaidEntryBtnStep : NPCGuideStep
{
    public TouchRaidEntryBtnStep() : base()
    {
    }
    
    public override void StepProcess()
    {
		base.StepProcess();

        GlobalController.Instance.GuideLayer.background.visible = true;

        EducationNode.educationNode.entryComboxBox.dropEntryList(delegate ()
        {
            // The drop animation can finish after the step is destroyed, and the check keeps
            // gestures from being placed on a dead step.
            if (_isDestroyed)
            {
                return;
            }
            
            RaidBtn raidBtn = EducationNode.educationNode.entryComboxBox.entryListNode.getBtn("raidEntry") as RaidBtn;
            if (raidBtn == null)
            {
                StepEnd();
                return;
            }
            SetGestures(raidBtn.guideTouch, raidBtn.guideTouch);

            // The button is moved to this layer while the guide is active, and both exits below
            // move it back.
            Common.ChangeGraphicsLayer(raidBtn.displayObject, "21");
        });
    }

    public override void StepEnd()
    {
        // The button is looked up by key again, so the restore works even if the callback never
        // ran, and it is skipped when no button is found.
        RaidBtn raidBtn = EducationNode.educationNode.entryComboxBox.entryListNode.getBtn("raidEntry") as RaidBtn;
        if (raidBtn != null)
        {
            Common.ChangeGraphicsLayer(raidBtn.displayObject, NGraphics.sortingLayer);
        }

		GlobalController.Instance.GuideLayer.background.visible = false;

        base.StepEnd();
    }
    public override void StepComplete()
    {
        RaidBtn raidBtn = EducationNode.educationNode.entryComboxBox.entryListNode.getBtn("raidEntry") as RaidBtn;
        if (raidBtn != null)
        {
            Common.ChangeGraphicsLayer(raidBtn.displayObject, NGraphics.sortingLayer);
        }

		GlobalController.Instance.GuideLayer.background.visible = false;

        base.StepComplete();
    }
}

public class TouchRaidChapterBtnStep : NPCGuideStep
{
    public TouchRaidChapterBtnStep() : base()
    {
    }
    
    public override void StepProcess()
    {
        base.StepProcess();

        RaidWindow raidWindow = GetTopWindow() as RaidWindow;
        // The chapter id comes from the guide trigger, not from this step's Config.
        int chapterId = GuideConfig.Trigger.ChapterId;
        GGraph guideTouchNode = raidWindow.GetCellNode(chapterId).guideTouchNode;
        SetGestures(guideTouchNode, guideTouchNode);
    }
}


public class ChangeWeaponTabStep : NPCGuideStep
{
    public ChangeWeaponTabStep() : base()
    {
    }
    
    /// <summary>
    /// Adds nothing to the base preparation, so this step runs only the NPC text flow.
    /// </summary>
    public override void StepPrepare()
    {
        base.StepPrepare();
    }
}

public class TouchDecorationTabBuyButtonStep : NPCGuideStep
{
    public TouchDecorationTabBuyButtonStep() : base()
    {
        // While this step is the guiding one, the notification resets the guide layer, which
        // removes the gesture the step placed.
        NotificationCenter.Default.Register("GuideInHideGesturesNotification", this, msg =>
        {
            HideGesture();
        });
    }
    void HideGesture()
    {
        if (!IsGuidingStep())
        {
            return;
        }

        GlobalController.Instance.ResetGuideLayer();
    }

    public override void StepProcess()
    {
        base.StepProcess();

        WeaponNode weaponNode = EducationNode.educationNode.GetChildByTabPage("weapon") as WeaponNode;
		// Uses the shop cell with argument 1 in the weapon tab; if there is none, the step ends.
		DecorationShopCellNode cellNode = weaponNode.GetDecorationShopCellNode(1);
		if (cellNode == null)
		{
			StepEnd();
			return;
		}
		
        GObject guideTouchNode = cellNode.buyButton;
        SetGestures(guideTouchNode, guideTouchNode);

        _mainList = weaponNode.list;
		ForbiddenTouchEffect(_mainList);
    }
}

public class TouchBagTabStep : NPCGuideStep
{
    public TouchBagTabStep() : base()
    {
    }
    
    public override void StepProcess()
    {
		base.StepProcess();

        // Same flow as TouchRaidEntryBtnStep, using the "bag" entry button and BagButton.
        GlobalController.Instance.GuideLayer.background.visible = true;

        EducationNode.educationNode.entryComboxBox.dropEntryList(delegate ()
        {
            if (_isDestroyed)
            {
                return;
            }

            BagButton bagBtn = EducationNode.educationNode.entryComboxBox.entryListNode.getBtn("bag") as BagButton;
            if (bagBtn == null)
            {
                StepEnd();
                return;
            }
            SetGestures(bagBtn.guideTouch, bagBtn.guideTouch);

            Common.ChangeGraphicsLayer(bagBtn.displayObject, "21");
        });
    }

    public override void StepEnd()
    {
        BagButton bagBtn = EducationNode.educationNode.entryComboxBox.entryListNode.getBtn("bag") as BagButton;
        if (bagBtn != null)
        {
            Common.ChangeGraphicsLayer(bagBtn.displayObject, NGraphics.sortingLayer);
        }

		GlobalController.Instance.GuideLayer.background.visible = false;

        base.StepEnd();
    }
    public override void StepComplete()
    {
        BagButton bagBtn = EducationNode.educationNode.entryComboxBox.entryListNode.getBtn("bag") as BagButton;
        if (bagBtn != null)
        {
            Common.ChangeGraphicsLayer(bagBtn.displayObject, NGraphics.sortingLayer);
        }

		GlobalController.Instance.GuideLayer.background.visible = false;

        base.StepComplete();
    }
}

public class TouchDecorationPlaceButtonStep : NPCGuideStep
{
    public TouchDecorationPlaceButtonStep() : base()
    {
    }

    public override void StepProcess()
    {
        base.StepProcess();

        BackpackWindow backpackWindow = GetTopWindow() as BackpackWindow;
        if (backpackWindow == null)
        {
            StepEnd();
            return;
        }

        // Switches the backpack to its decoration tab before looking up the first decoration cell,
        // so the cell belongs to that tab.
        backpackWindow.gotoDecorationTab();
		DecorationCellNode decorationCellNode = backpackWindow.getFirstDecortionCellNode();
		if (decorationCellNode == null)
		{
			StepEnd();
			return;
		}
		GObject guideTouchNode = decorationCellNode.loadButton;
        SetGestures(guideTouchNode, guideTouchNode);
    }
}
public class TouchSetToMantoButtonStep : NPCGuideStep
{
    public TouchSetToMantoButtonStep() : base()
    {
    }

    public override void StepProcess()
    {
        base.StepProcess();

        SetDecorationWindow setDecorationWindow = GetTopWindow() as SetDecorationWindow;
        if (setDecorationWindow == null)
        {
            StepEnd();
            return;
        }

        SetDecorationMantoCellNode mantoCellNode = setDecorationWindow.getMantoCellNode(1);
		if (mantoCellNode == null)
		{
			StepEnd();
			return;
		}

        // The pointer targets the cell's guideTouchNode, with the whole cell as its area.
        SetGestures(mantoCellNode.guideTouchNode, mantoCellNode);
    }
}
public class TouchSureSetDecorationButtonStep : NPCGuideStep
{
    public TouchSureSetDecorationButtonStep() : base()
    {
    }

    public override void StepProcess()
    {
        base.StepProcess();

        WeaponNode weaponNode = EducationNode.educationNode.weaponNode;
        // Reloads the weapon list before the pointer is placed on the confirm window's sure
        // button.
        weaponNode.ReloadList();

        AlertConfirmWindow alertConfirmWindow = GetTopWindow() as AlertConfirmWindow;
        GObject area = alertConfirmWindow.mainNode.sureButton;
        SetGestures(area, area);
    }
}

public class ChangeToShopTabDialogueStep : NPCDialogueStep
{
    public ChangeToShopTabDialogueStep() : base()
    {
    }
}
