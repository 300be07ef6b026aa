/*
 * Provides the NPC guide steps for the PVE screens. Each step first runs the base StepPrepare or
 * StepProcess so that the NPC text flow is set up. It then looks up the popup it expects on top or
 * the education node's battle prepare node, and it either points the gesture at one control or
 * waits for an animation and completes. If the expected window or cell is missing, it calls
 * StepEnd at once; TouchPveCloseBtnStep instead completes when its window is already gone.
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

public class WaitUnlockPveAnimationStep : NPCGuideStep
{
    public WaitUnlockPveAnimationStep() : base()
    {
    }

    public override void StepPrepare()
    {
        base.StepPrepare();

        BattlePrepareNode battlePrepare = EducationNode.educationNode.battlePrepareNode;

        // Gets the PVE rank cell; without it no unlock animation can play, so the step ends.
        BattleRankCellNode battleRankCellNode = battlePrepare.getBattleRankCellNode(BattleModeType.PVE);
        if (battleRankCellNode == null)
        {
            StepEnd();
            return;
        }
        // Flag set before the animation plays; the step completes only from the animation's
        // callback.
        battleRankCellNode.guidePlayUnlockAni = true;
        battleRankCellNode.playLeagueUnlockAnimation(delegate ()
        {
            StepComplete();
        });
    }
}

public class TouchPveButtonStep : NPCGuideStep
{
    public TouchPveButtonStep() : base()
    {
    }

    public override void StepPrepare()
    {
        base.StepPrepare();

        // Stores false under "GuideTouchPveStageStep" in user defaults each time this step is
        // prepared.
        Common.SetBoolToUserDefaults(false, "GuideTouchPveStageStep");

        BattlePrepareNode battlePrepare = EducationNode.educationNode.battlePrepareNode;
        
        BattleRankCellNode battleRankCellNode = battlePrepare.getBattleRankCellNode(BattleModeType.PVE);
        if (battleRankCellNode == null)
        {
            StepEnd();
            return;
        }

        GObject area = battleRankCellNode.bg;
        if (area == null)
        {
            StepEnd();
            return;
        }

        SetGestures(area, area);

        // The battle prepare list's touch effect is turned off here, and the base restores it when
        // the step ends or completes.
        _mainList = battlePrepare.list;
		ForbiddenTouchEffect(_mainList);
    }
}
public class TouchPveStageStep : NPCGuideStep
{
    public TouchPveStageStep() : base()
    {
    }

    public override void StepPrepare()
    {
        base.StepPrepare();

        PVEAdventureWindow pveWindow = GetTopWindow() as PVEAdventureWindow;
        if (pveWindow == null)
        {
            StepEnd();
            return;
        }

        int stageId = Config.StageId;
        // The stage comes from Config.StageId; if the window has no cell for it, the step ends.
        PVEStageCellNode stageCell = pveWindow.getStageCellNode(stageId);
        if (stageCell == null)
        {
            StepEnd();
            return;
        }

        _mainList = pveWindow.mainNode.checkpointNode.list;
		ForbiddenTouchEffect(_mainList);

        GObject guideTouchNode = stageCell.guideTouchNode;
        // The pointer targets the cell's guideTouchNode but uses the whole cell as its area.
        GObject area = stageCell;
        SetGestures(guideTouchNode, area);
    }
}
public class TouchPveBattleStep : NPCGuideStep
{
    public TouchPveBattleStep() : base()
    {
    }

    public override void StepPrepare()
    {
        base.StepPrepare();

        PVEAdventureWindow pveWindow = GetTopWindow() as PVEAdventureWindow;
        if (pveWindow == null)
        {
            StepEnd();
            return;
        }
        GObject guideNode = pveWindow.mainNode.guideTouchNode;
        SetGestures(guideNode, guideNode);
    }
}

public class TouchBattleWindowStep : NPCGuideStep
{
    public TouchBattleWindowStep() : base()
    {
    }

    public override void StepPrepare()
    {
        base.StepPrepare();

        BattleTeamChooseWindow battleWindow = GetTopWindow() as BattleTeamChooseWindow;
        if (battleWindow == null)
        {
            StepEnd();
            return;
        }
        GObject area = battleWindow.mainNode.duleBtn;
        SetGestures(area, area);
    }
}

public class TouchPveMapStep : NPCGuideStep
{
    public TouchPveMapStep() : base()
    {
    }

    public override void StepPrepare()
    {
        base.StepPrepare();

        PVEMapWindow pveWindow = GetTopWindow() as PVEMapWindow;
        if (pveWindow == null)
        {
            StepEnd();
            return;
        }

        // Targets the child at index 1 of the map list, so at least two children are needed;
        // otherwise the node is null and the step ends.
        PVEMapCellNode node = pveWindow.mainNode.list.numChildren > 1 ? pveWindow.mainNode.list.GetChildAt(1) as PVEMapCellNode : null;
        if (node == null)
        {
            StepEnd();
            return;
        }

        GObject area = node.guideNode;
        SetGestures(area, area);
    }
}
public class TouchPveMapButtonStep : NPCGuideStep
{
    public TouchPveMapButtonStep() : base()
    {
    }

    public override void StepPrepare()
    {
        base.StepPrepare();

        PVEAdventureWindow pveWindow = GetTopWindow() as PVEAdventureWindow;
        if (pveWindow == null)
        {
            StepEnd();
            return;
        }
        GButton mapBtn = pveWindow.mainNode.mapBtn;
        SetGestures(mapBtn, mapBtn);
    }
}
public class WaitPveMapAnimationStep : NPCGuideStep
{
    public WaitPveMapAnimationStep() : base()
    {
    }

    public override void StepPrepare()
    {
        base.StepPrepare();

        PVEMapWindow pveWindow = GetTopWindow() as PVEMapWindow;
        if (pveWindow == null)
        {
            StepEnd();
            return;
        }
        
        // Waits the map window's aniTime on a sequence created for the window, then completes the
        // step; no gesture is shown.
        Sequence sequence = FairyGUIAction.CreateSequence(pveWindow, UpdateType.Normal, false);
        float animationTime = pveWindow.mainNode.aniTime;
        sequence.AppendInterval(animationTime).OnComplete(delegate ()
        {
            StepComplete();
        });
    }
}

public class TouchGetPveIdleRewardBtnStep : NPCGuideStep
{
    public TouchGetPveIdleRewardBtnStep() : base()
    {
    }
    
    /// <summary>
    /// The gesture is placed in StepProcess, after the base has started the text flow.
    /// </summary>
    public override void StepProcess()
    {
        base.StepProcess();

        PVEAdventureWindow pveWindow = GetTopWindow() as PVEAdventureWindow;
        if (pveWindow == null)
        {
            StepEnd();
            return;
        }
        GObject area = pveWindow.mainNode.getBtn;
        SetGestures(area, area);
    }
}
public class FirstTimeBattleStep : NPCGuideStep
{
    public FirstTimeBattleStep() : base()
    {
    }

    public override void StepProcess()
    {
        base.StepProcess();

        // Only checks that the battle window is on top and ends the step if it is not; no gesture
        // is placed.
        BattleWindow battleWindow = GetTopWindow() as BattleWindow;
        if (battleWindow == null)
        {
            StepEnd();
            return;
        }
    }
}
public class PveSlideToTheLastStage : NPCGuideStep
{
    public PveSlideToTheLastStage() :base()
    {
    }

    public override void StepPrepare()
    {
        base.StepPrepare();

        PVEAdventureWindow pveWindow = GetTopWindow() as PVEAdventureWindow;
        if (pveWindow == null)
        {
            StepEnd();
            return;
        }
        // Scrolls the checkpoint list to the last stage; the step is neither completed nor ended
        // here.
        pveWindow.mainNode.checkpointNode.moveLastStage();
    }
}
public class TouchMaskStageCowboy : NPCGuideStep
{
    public TouchMaskStageCowboy() : base()
    {
    }

    public override void StepPrepare()
    {
        base.StepPrepare();
        
        PVEAdventureWindow pveWindow = GetTopWindow() as PVEAdventureWindow;
        // If the adventure window is not on top, there is no mask to show and the guide ends.
        if(null == pveWindow)
        {
            StepEnd();
            return;
        }

        // Shows the adventure window's mask group and completes at once; TouchPveEnd hides the
        // mask again.
        pveWindow.mainNode.maskGroup.visible = true;
        StepComplete();
    }
}

public class TouchPveEnd : NPCGuideStep
{
    public TouchPveEnd() : base()
    {
    }

    public override void StepPrepare()
    {
        base.StepPrepare();
        
        PVEAdventureWindow pveWindow = GetTopWindow() as PVEAdventureWindow;
        if(null == pveWindow)
        {
            StepEnd();
            return;
        }

        // Hides the mask group and then ends the step through StepEnd rather than StepComplete.
        pveWindow.mainNode.maskGroup.visible = false;
        StepEnd();
    }
}

public class TouchPveCloseBtnStep : NPCGuideStep
{
    public TouchPveCloseBtnStep() : base()
    {
    }
    
    public override void StepPrepare()
    {
        base.StepPrepare();

        PVEAdventureWindow pveWindow = GetTopWindow() as PVEAdventureWindow;
        // If the adventure window is already closed, the goal is met, so the step completes.
        if (pveWindow == null)
        {
            StepComplete();
            return;
        }
        GObject area = pveWindow.mainNode.closeButton;
        SetGestures(area, area);
    }
}
