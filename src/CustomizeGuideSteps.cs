/*
 * Drives tutorial guide steps for the manto list tab, the trade tab and the speed-up props window.
 * Most steps take a manto id from the trigger config, the foreman or manto data, or
 * GuideConfig.ExtraData. They scroll the MantoNode list so that manto is centred, then call
 * SetGestures with a touch area and a target inside that manto's cell. When the target appears, or
 * cannot be found, a step calls StepComplete or StepEnd. ChangeForemanMantoScrollStep and
 * CollectMantoScrollStep write ExtraData["mantoId"], and CollectMantoTouchStep and
 * CommonMantoScrollStep read it back. Scroll callbacks check _isDestroyed, and each step that
 * starts a FairyGUI timer removes it in its StepComplete, StepEnd or ClearGuideData overrides.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using FairyGUI;
using GameLib.NotificationCenter;
using DG.Tweening;
using EducationUI;
using ButtonUI;
/// <summary>
/// Points at the foreman slot of the lowest-grade foreman that has a manto, and hides the gesture
/// when the hide-gestures notification arrives.
/// </summary>
public class TouchMantoForemanNodeStep : NPCGuideStep
{
  public TouchMantoForemanNodeStep()
  {
    // Registration happens once per instance, in the constructor, so the handler stays attached
    // across runs of the step.
    NotificationCenter.Default.Register("GuideInHideGesturesNotification", this, (msg) => {
      HideGesture();
    });
  }

  private void HideGesture()
  {
    // Only the step that is currently guiding hides the shared gesture, so a broadcast sent during
    // another step leaves that step's gesture in place.
    bool guidingStep = IsGuidingStep();
    if (!guidingStep)
    {
      return;
    }
    GlobalController.Instance.HideGesture();
  }

  public override void StepProcess()
  {
    base.StepProcess();
    MantoNode mantoNode = (EducationNode.educationNode.GetChildByTabPage("manto") as MantoNode);
    // A MantoId of 0 is treated as "not assigned", so those foremen are filtered out.
    List<ForemanData> foremanDataList = DataHandler<ForemanDataHandler>.Instance.GetForemanList((x) => {
      return x.MantoId != 0;
    });
    // Sorts by Grade ascending, and equal grades by MantoId descending. For example, (grade 2,
    // manto 5), (grade 1, manto 3) and (grade 1, manto 7) sort to manto 7, 3, 5, so index 0 picks
    // manto 7.
    foremanDataList.Sort((x, y) => {
      int gradeResult = x.Grade.CompareTo(y.Grade);
      if (gradeResult == 0)
      {
        return -x.MantoId.CompareTo(y.MantoId);
      }
      return gradeResult;
    });
    // Precondition: at least one foreman with a manto exists when this step runs.
    int mantoId = foremanDataList[0].MantoId;
    mantoNode.ScrollToCentre(mantoId, () => {
      ScrollToCentreEvent(mantoNode, mantoId);
    });
    // The list is captured and its touch effect is blocked right away, before the asynchronous
    // scroll callback fires.
    _mainList = mantoNode.list;
    ForbiddenTouchEffect(_mainList);
  }

  private void ScrollToCentreEvent(MantoNode mantoNode, int mantoId)
  {
    if (_isDestroyed)
    {
      return;
    }
    MantoCellNode cellNode = mantoNode.GetMantoCellNode(mantoId);
    ForemanHireButton foremanAddButton = cellNode.activateNode.foremanAddButton;
    GGraph touchNode = cellNode.activateNode.foremanNode.guideTouchNode;
    // The foreman node's guideTouchNode is the touch area, and the hire button is the target.
    SetGestures(touchNode, foremanAddButton);
  }
}
/// <summary>
/// Points at the add-foreman button of an activated manto that has no foreman. The step is ended
/// when the target is missing or off screen, or when a block button is touched.
/// </summary>
public class TouchSecondMantoForemanSlotStep : NPCGuideStep
{
  private int _mantoId;
  /// <summary>
  /// The gesture's y must lie strictly between minHeight and maxHeight, or the step ends.
  /// </summary>
  private float minHeight = 160.0f;
  private float maxHeight = 2500.0f;
  public TouchSecondMantoForemanSlotStep()
  {
    NotificationCenter.Default.Register("GuideInHideGesturesNotification", this, (msg) => {
      HideGesture();
    });
    // Touching a block button ends this step, as long as it still has a config.
    NotificationCenter.Default.Register("GuideStepInTouchBlockButtonNotification", this, (msg) => {
      CheckCanStepEnd();
    });
  }

  private void HideGesture()
  {
    bool guidingStep = IsGuidingStep();
    if (!guidingStep)
    {
      return;
    }
    GlobalController.Instance.HideGesture();
  }

  private void CheckCanStepEnd()
  {
    // A null GuideConfig means there is no step data to end, so the notification is ignored.
    if (GuideConfig != null)
    {
      StepEnd();
    }
  }

  public override void StepComplete()
  {
    // The pending touchCellNode timer is removed first so it cannot fire after completion.
    FairyGUI.Timers.inst.Remove(this.touchCellNode);
    base.StepComplete();
  }

  public override void StepEnd()
  {
    FairyGUI.Timers.inst.Remove(this.touchCellNode);
    // Both remind checks run only while the education node still exists.
    if (EducationNode.educationNode != null)
    {
      EducationNode.educationNode.CheckHasToRemainAddForeman();
      EducationNode.educationNode.CheckHasToRemainUpgradeForeman();
    }
    base.StepEnd();
  }

  public override void StepProcess()
  {
    base.StepProcess();
    // Reset so an id from an earlier run is not reused. The id stays 0 when no manto matches.
    _mantoId = 0;
    int reqMantoId = GuideConfig.Trigger.MantoId;
    List<MantoData> mantoDataList = DataHandler<MantoDataHandler>.Instance.ActivatedMantoDatas;
    // descending order
    mantoDataList.Sort((x, y) => {
      return -x.id.CompareTo(y.id);
    });
    // The list is descending and each match overwrites _mantoId, so the last match wins: the
    // lowest id at or below reqMantoId with no foreman. With ids 5, 4, 2, 1, reqMantoId 4 and no
    // foreman on 4 or 2, the result is 2.
    foreach (MantoData item in mantoDataList)
    {
      ForemanData foremanData = DataHandler<ForemanDataHandler>.Instance.GetForemanByMantoId(item.id);
      if (item.id <= reqMantoId && ObjectConvert.isNull(foremanData))
      {
        _mantoId = item.id;
      }
    }
    MantoNode mantoNode = (EducationNode.educationNode.GetChildByTabPage("manto") as MantoNode);
    _mainList = mantoNode.list;
    ForbiddenTouchEffect(_mainList);
    // If the list would need scrolling to reach the cell, the step ends at once. Otherwise the
    // gesture is placed from a 0.5 s timer callback.
    if (mantoNode.CheckNeedScroll(_mantoId))
    {
      StepEnd();
    } else {
      FairyGUI.Timers.inst.Add(0.5f, 0, this.touchCellNode);
    }
  }

  /// <summary>
  /// Timer callback. If the manto node, the cell, the touch node or the button is missing, it calls
  /// StepEnd and returns.
  /// </summary>
  private void touchCellNode(object param = null)
  {
    if (_isDestroyed)
    {
      return;
    }
    MantoNode mantoNode = (EducationNode.educationNode.GetChildByTabPage("manto") as MantoNode);
    if (mantoNode == null)
    {
      StepEnd();
      return;
    }
    MantoCellNode cellNode = mantoNode.GetMantoCellNode(_mantoId);
    if (cellNode == null)
    {
      StepEnd();
      return;
    }
    GGraph touchNode = cellNode.activateNode.foremanAddButton.guideTouchNode;
    if (touchNode == null)
    {
      StepEnd();
      return;
    }
    ForemanHireButton foremanAddButton = cellNode.activateNode.foremanAddButton;
    if (foremanAddButton == null)
    {
      StepEnd();
      return;
    }
    SetGestures(touchNode, foremanAddButton);
    // The gesture position is read after SetGestures has placed it. For example, y = 150 is at or
    // below 160 and ends the step, while y = 800 keeps it running.
    float posY = GlobalController.Instance.GuideLayer.guideGesture.y;
    if (posY <= minHeight || posY >= maxHeight)
    {
      StepEnd();
    }
  }

  /// <summary>
  /// Clearing the guide data also removes the timer, so touchCellNode cannot run against cleared
  /// state.
  /// </summary>
  public override void ClearGuideData()
  {
    FairyGUI.Timers.inst.Remove(this.touchCellNode);
    base.ClearGuideData();
  }
}
/// <summary>
/// A dialogue step that, once the text has finished, scrolls to the trigger manto and points at the
/// foreman skill button.
/// </summary>
public class TouchMantoForemanSkillNPCDialogueStep : NPCGuideStep
{
  /// <summary>
  /// Reset to false in every StepPrepare. CanTouchEvent returns it as it stands.
  /// </summary>
  private bool _canTouchEvent;
  public TouchMantoForemanSkillNPCDialogueStep()
  {
  }
  override public void StepPrepare()
  {
    _canTouchEvent = false;
    base.StepPrepare();
  }
  public override bool CanTouchEvent()
  {
    return _canTouchEvent;
  }
  /// <summary>
  /// The scroll starts only after the dialogue text has finished showing, not when the step begins.
  /// </summary>
  public override void ShowTextEndEvent()
  {
    base.ShowTextEndEvent();    
    int mantoId = GuideConfig.Trigger.MantoId;
    MantoNode mantoNode = (EducationNode.educationNode.GetChildByTabPage("manto") as MantoNode);
    mantoNode.ScrollToCentre(mantoId, () => {
      if (_isDestroyed)
      {
        return;
      }
      MantoCellNode cellNode = mantoNode.GetMantoCellNode(mantoId);
      ForemanActivateButton skillButton = (cellNode.activateNode.foremanNode.skillButton as ForemanActivateButton);
      /// 会有buff, 只点击背景
      GGraph touchNode = skillButton.guideTouchNode;
      GLoader background = skillButton.background;
      // The skill button's background is passed as the target.
      SetGestures(touchNode, background);
      // With supportAutoLine enabled, the step completes right after placing the gesture, without
      // waiting for a tap.
      if (CommonConfig.supportAutoLine)
      {
        StepComplete();
      }
    });
    _mainList = mantoNode.list;
    ForbiddenTouchEffect(_mainList);
  }
}
/// <summary>
/// Scrolls to the trigger manto and points at the cell's own guideTouchNode, which serves as both
/// touch area and target.
/// </summary>
public class TouchMantoOreStep : NPCGuideStep
{
  public TouchMantoOreStep()
  {
  }
  public override void StepProcess()
  {
    base.StepProcess();
    int mantoId = GuideConfig.Trigger.MantoId;
    MantoNode mantoNode = (EducationNode.educationNode.GetChildByTabPage("manto") as MantoNode);
    mantoNode.ScrollToCentre(mantoId, () => {
      if (_isDestroyed)
      {
        return;
      }
      MantoCellNode cellNode = mantoNode.GetMantoCellNode(mantoId);
      GGraph touchNode = cellNode.guideTouchNode;
      SetGestures(touchNode, touchNode);
    });
    _mainList = mantoNode.list;
    ForbiddenTouchEffect(_mainList);
  }
}
/// <summary>
/// Same as TouchMantoOreStep, except that touching a block button ends the step.
/// </summary>
public class TouchMantoOreOptionalStep : NPCGuideStep
{
  public TouchMantoOreOptionalStep()
  {
    NotificationCenter.Default.Register("GuideStepInTouchBlockButtonNotification", this, (msg) => {
      CheckCanStepEnd();
    });
  }

  private void CheckCanStepEnd()
  {
    if (GuideConfig != null)
    {
      StepEnd();
    }
  }

  public override void StepProcess()
  {
    base.StepProcess();
    int mantoId = GuideConfig.Trigger.MantoId;
    MantoNode mantoNode = (EducationNode.educationNode.GetChildByTabPage("manto") as MantoNode);
    mantoNode.ScrollToCentre(mantoId, () => {
      if (_isDestroyed)
      {
        return;
      }
      MantoCellNode cellNode = mantoNode.GetMantoCellNode(mantoId);
      GGraph touchNode = cellNode.guideTouchNode;
      SetGestures(touchNode, touchNode);
    });
    _mainList = mantoNode.list;
    ForbiddenTouchEffect(_mainList);
  }
}
/// <summary>
/// Adds nothing to the base StepProcess, so the step waits for whatever completes it elsewhere.
/// </summary>
public class WaitProduceOreStep : NPCGuideStep
{
  public WaitProduceOreStep()
  {
    
  }
  public override void StepProcess()
  {
    base.StepProcess();
    // 由服务推动矿石生产
  }
}
/// <summary>
/// If the manto page is already selected, the step completes. Otherwise it points the gesture at
/// the manto tab button.
/// </summary>
public class ChangeMantoTabStep : NPCGuideStep
{
  public ChangeMantoTabStep()
  {
  }
  public override void StepProcess()
  {
    base.StepProcess();
    // 如果是矿场（非交易站）直接结束该步骤
    if (EducationNode.educationNode.page.selectedPage == "manto")
    {
      StepComplete();
      return;
    }
    GObject mantoTabBtn = EducationNode.educationNode.mantoTabBtn;
    SetGestures(mantoTabBtn, mantoTabBtn);
  }
  /// <summary>
  /// Runs after either path. SetPosY(0, false) jumps the list to the top without animation.
  /// </summary>
  public override void StepComplete()
  {
    base.StepComplete();
    // 页面初始化是滑到底部的
    EducationNode.educationNode.mantoNode.list.scrollPane.SetPosY(0, false);
  }
}
/// <summary>
/// Switches to the manto tab by firing the tab button's click in code instead of asking the player
/// to tap.
/// </summary>
public class AutoChangeMantoTabStep : NPCGuideStep
{
  public AutoChangeMantoTabStep()
  {
  }
  public override void StepProcess()
  {
    base.StepProcess();
    // 如果是矿场（非交易站）直接结束该步骤
    if (EducationNode.educationNode.page.selectedPage == "manto")
    {
      StepComplete();
      return;
    }
    EducationNode.educationNode.mantoTabBtn.FireClick(true);
  }
  public override void StepComplete()
  {
    base.StepComplete();
    // 页面初始化是滑到底部的
    EducationNode.educationNode.mantoNode.list.scrollPane.SetPosY(0, false);
  }
}
/// <summary>
/// Switches to the trade tab the same way. Unlike the manto variants, it does not reset any scroll
/// position on completion.
/// </summary>
public class AutoChangeTradeTabStep : NPCGuideStep
{
  public AutoChangeTradeTabStep()
  {
  }
  public override void StepProcess()
  {
    base.StepProcess();
    if (EducationNode.educationNode.page.selectedPage == "trade")
    {
      StepComplete();
      return;
    }
    EducationNode.educationNode.tradeTabBtn.FireClick(true);
  }
}
/// <summary>
/// Scrolls the manto list with ScrollToBottom for the trigger manto and completes when the scroll
/// callback fires.
/// </summary>
public class MantoScrollStep : NPCGuideStep
{
  public MantoScrollStep()
  {
  }
  public override void StepProcess()
  {
    base.StepProcess();
    int mantoId = GuideConfig.Trigger.MantoId;
    MantoNode mantoNode = (EducationNode.educationNode.GetChildByTabPage("manto") as MantoNode);
    mantoNode.ScrollToBottom(mantoId, () => {
      if (_isDestroyed)
      {
        return;
      }
      StepComplete();
    });
  }
  public override void StepComplete()
  {
    base.StepComplete();
  }
}
/// <summary>
/// Scrolls to the trigger manto, or to the manto of a foreman returned by GetCooldownForemanInManto
/// when there is one. The chosen id is stored for later steps.
/// </summary>
public class ChangeForemanMantoScrollStep: NPCGuideStep
{
  public ChangeForemanMantoScrollStep()
  {
  }
  public override void StepProcess()
  {
    base.StepProcess();
    int mantoId = GuideConfig.Trigger.MantoId;
    // 优先看哪个马纳托存在没领取的工人
    ForemanData cooldownForeman = DataHandler<ForemanDataHandler>.Instance.GetCooldownForemanInManto();
    if (cooldownForeman != null)
    {
      mantoId = cooldownForeman.MantoId;
    }
    // Later steps read this entry with DictionaryConvert.intValue.
    GuideConfig.ExtraData["mantoId"] = mantoId;
    MantoNode mantoNode = (EducationNode.educationNode.GetChildByTabPage("manto") as MantoNode);
    _mainList = mantoNode.list;
    ForbiddenTouchEffect(_mainList);
    mantoNode.ScrollToCentre(mantoId, ScrollToCentreEvent);
  }

  private void ScrollToCentreEvent()
  {
    if (_isDestroyed)
    {
      return;
    }
    StepComplete();
  }
}
/// <summary>
/// Finds the first activated manto whose ore line has produced ore that some completable ready
/// trade still lacks. It stores that manto's id and scrolls to it, or ends the step when none
/// qualifies.
/// </summary>
public class CollectMantoScrollStep : NPCGuideStep
{
  public CollectMantoScrollStep()
  {
  }
  public override void StepProcess()
  {
    base.StepProcess();
    MantoData findMantoData = null;
    List<MantoData> mantoDataList = DataHandler<MantoDataHandler>.Instance.ActivatedMantoDatas;
    List<TradeData> tradeDatas = DataHandler<TradeDataHandler>.Instance.GetReadyTradeDatas(null, true);
    foreach (MantoData mantoData in mantoDataList)
    {
      OreData oreData = mantoData.productOreData;
      if (oreData == null)
      {
        continue;
      }
      long productCount = 0;
      // Mantos whose product ore has an empty key are skipped, because the trade match below
      // compares by key.
      string oreKey = mantoData.productOreData.GetObjectData.Key;
      if (string.IsNullOrEmpty(oreKey))
      {
        continue;
      }
      // Only lines whose ConfigId equals the manto's oreLine count. Lines (oreLine, 3), (other, 5)
      // and (oreLine, 2) give a productCount of 5.
      foreach (ProductLineData productLineData in mantoData.displayProductLineDatas)
      {
        if (productLineData.ConfigId != mantoData.oreLine)
        {
          continue;
        }
        productCount = productCount + productLineData.ProductCount;
      }
      if (productCount == 0)
      {
        continue;
      }
      ObjectConfig findObjectConfig = null;
      // The break leaves only the request loop. Later trades are still scanned, but once
      // findObjectConfig is set it stays non-null.
      foreach (TradeData tradeData in tradeDatas)
      {
        if (tradeData.CanCompelte == Bool.FALSE)
        {
          continue;
        }
        List<ObjectKeyCount> requestList = tradeData.RequestList;
        foreach (ObjectKeyCount objectKeyCount in requestList)
        {
          ObjectConfig item = ConfigHandler<ObjectDataHandler>.Instance.GetObjectConfig(objectKeyCount.Key);
          // A positive lack count means the player holds less of this ore than the trade requests.
          if (item.Key == oreKey && item.numerableInst.GetLackCount(objectKeyCount.Count) > 0)
          {
            findObjectConfig = item;
            break;
          }
        }
      }
      // The first qualifying manto in ActivatedMantoDatas order wins.
      if (findObjectConfig != null)
      {
        findMantoData = mantoData;
        break;
      }
    }
    if (findMantoData == null)
    {
      StepEnd();
      return;
    }
    // ExtraData is cleared before mantoId is written, so keys left from earlier steps do not carry
    // over.
    GuideConfig.ClearExtraData();
    GuideConfig.ExtraData["mantoId"] = findMantoData.id;
    MantoNode mantoNode = (EducationNode.educationNode.GetChildByTabPage("manto") as MantoNode);
    _mainList = mantoNode.list;
    ForbiddenTouchEffect(_mainList);
    mantoNode.ScrollToCentre(findMantoData.id, ScrollToCentreEvent);
  }

  private void ScrollToCentreEvent()
  {
    if (_isDestroyed)
    {
      return;
    }
    StepComplete();
  }
}
/// <summary>
/// Scrolls to the manto stored in ExtraData and completes when the player taps that cell's collect
/// button.
/// </summary>
public class CollectMantoTouchStep : NPCGuideStep
{
  private GButton _collectBtn;
  public CollectMantoTouchStep()
  {
  }
  public override void StepPrepare()
  {
    base.StepPrepare();
    // Falls back to 0 when ExtraData has no "mantoId" entry.
    int mantoId = DictionaryConvert.intValue<string, object>(GuideConfig.ExtraData, "mantoId", 0);
    MantoNode mantoNode = (EducationNode.educationNode.GetChildByTabPage("manto") as MantoNode);
    _mainList = mantoNode.list;
    ForbiddenTouchEffect(_mainList);
    mantoNode.ScrollToCentre(mantoId, () => {
      ScrollToCentreEvent(mantoNode, mantoId);
    });
  }

  private void ScrollToCentreEvent(MantoNode mantoNode, int mantoId)
  {
    if (_isDestroyed)
    {
      return;
    }
    MantoCellNode cellNode = mantoNode.GetMantoCellNode(mantoId);
    _collectBtn = cellNode.activateNode.collectBtn;
    // The handler is attached here and detaches itself on the first tap.
    _collectBtn.onClick.Add(CollectBtnEvent);
    SetGestures(_collectBtn, _collectBtn);
  }

  private void CollectBtnEvent()
  {
    // Unsubscribing and dropping the reference come first, so the handler runs at most once for
    // each time it is added.
    _collectBtn.onClick.Remove(CollectBtnEvent);
    _collectBtn = null;
    // A tap after the step has ended only drops the handler.
    if (_isDestroyed)
    {
      return;
    }
    StepComplete();
  }
}
/// <summary>
/// Points at the cost node when the trigger manto's cell is on its "locked" page. For any other
/// page, the step completes at once.
/// </summary>
public class TouchMantoUnlockButtonNPCDialogueStep : NPCGuideStep
{
  public TouchMantoUnlockButtonNPCDialogueStep()
  {
  }
  public override void StepPrepare()
  {
    base.StepPrepare();
    int mantoId = GuideConfig.Trigger.MantoId;
    MantoNode mantoNode = (EducationNode.educationNode.GetChildByTabPage("manto") as MantoNode);
    _mainList = mantoNode.list;
    ForbiddenTouchEffect(_mainList);
    mantoNode.ScrollToCentre(mantoId, () => {
      ScrollToCentreEvent(mantoNode, mantoId);
    });
  }

  private void ScrollToCentreEvent(MantoNode mantoNode, int mantoId)
  {
    if (_isDestroyed)
    {
      return;
    }
    MantoCellNode cellNode = mantoNode.GetMantoCellNode(mantoId);
    if (cellNode.status.selectedPage != "locked")
    {
      StepComplete();
      return;
    }
    MantoUnlockCostNode lockNode = cellNode.lockNode.costNode;
    SetGestures(lockNode, lockNode);
  }
}
/// <summary>
/// Polls the trigger manto once a second and completes once its status is Unlocked.
/// </summary>
public class WaitMantoUnlockEndStep : NPCGuideStep
{
  private MantoCellNode _cellNode;
  public WaitMantoUnlockEndStep()
  {
  }
  public override void StepPrepare()
  {
    base.StepPrepare();
    int mantoId = GuideConfig.Trigger.MantoId;
    MantoNode mantoNode = (EducationNode.educationNode.GetChildByTabPage("manto") as MantoNode);
    _mainList = mantoNode.list;
    ForbiddenTouchEffect(_mainList);
    mantoNode.ScrollToCentre(mantoId, () => {
      ScrollToCentreEvent(mantoNode, mantoId);
    });
  }

  private void ScrollToCentreEvent(MantoNode mantoNode, int mantoId)
  {
    if (_isDestroyed)
    {
      return;
    }
    MantoCellNode cellNode = mantoNode.GetMantoCellNode(mantoId);
    _cellNode = cellNode;
    // Removing before adding keeps a single polling timer if this callback runs more than once.
    FairyGUI.Timers.inst.Remove(TimeOut);
    FairyGUI.Timers.inst.Add(1, -1, TimeOut);
    // An immediate check lets an already unlocked manto complete without waiting the first second.
    TimeOut();
  }

  private void TimeOut(object param = null)
  {
    // _cellNode is null until the scroll callback sets it and again after ClearGuideData, so a
    // poll during those times does nothing.
    if (_cellNode == null)
    {
      return;
    }
    if (_cellNode.MantoData.Status == MantoStatus.Unlocked)
    {
      StepComplete();
    }
  }

  public override void StepComplete()
  {
    FairyGUI.Timers.inst.Remove(TimeOut);
    base.StepComplete();
  }

  public override void StepEnd()
  {
    FairyGUI.Timers.inst.Remove(TimeOut);
    base.StepEnd();
  }

  public override void ClearGuideData()
  {
    _cellNode = null;
    FairyGUI.Timers.inst.Remove(TimeOut);
    base.ClearGuideData();
  }
}
/// <summary>
/// The reverse of the locked check: the gesture points at the unlocked node only while the cell
/// shows "unlocked", and the step completes otherwise.
/// </summary>
public class TouchMantoUnlockedButtonNPCDialogueStep : NPCGuideStep
{
  public TouchMantoUnlockedButtonNPCDialogueStep()
  {
  }
  public override void StepPrepare()
  {
    base.StepPrepare();
    int mantoId = GuideConfig.Trigger.MantoId;
    MantoNode mantoNode = (EducationNode.educationNode.GetChildByTabPage("manto") as MantoNode);
    _mainList = mantoNode.list;
    ForbiddenTouchEffect(_mainList);
    mantoNode.ScrollToCentre(mantoId, () => {
      ScrollToCentreEvent(mantoNode, mantoId);
    });
  }

  private void ScrollToCentreEvent(MantoNode mantoNode, int mantoId)
  {
    if (_isDestroyed)
    {
      return;
    }
    MantoCellNode cellNode = mantoNode.GetMantoCellNode(mantoId);
    if (cellNode.status.selectedPage != "unlocked")
    {
      StepComplete();
      return;
    }
    MantoUnlockedNode unlockedNode = cellNode.unlockedNode;
    SetGestures(unlockedNode, unlockedNode);
  }
}
/// <summary>
/// Points at the skill button of the manto recorded for the cooldown guide. The step ends at once
/// when no foreman is returned, or later when that foreman's cooldown-end notification arrives.
/// </summary>
public class TouchSpeedupBtnStep : NPCGuideStep
{
  public TouchSpeedupBtnStep()
  {
  }
  public override void StepProcess()
  {
    base.StepProcess();
    ForemanData foremanData = DataHandler<ForemanDataHandler>.Instance.GetCooldownForemanInManto();
    if (ObjectConvert.isNull(foremanData))
    {
      StepEnd();
      return;
    }
    NotificationCenter.Default.Register("GuideTriggerForemanCooldownEndNotification", this, (msg) => {
      // The notification's UserInfo is read as a manto id and compared with the foreman's manto.
      int foremanMantoId = ObjectConvert.toInt(msg.UserInfo);
      if (foremanMantoId == foremanData.MantoId)
      {
        StepEnd();
      }
    });
    MantoNode mantoNode = (EducationNode.educationNode.GetChildByTabPage("manto") as MantoNode);
    // 记录是因为工人冷却引导而打开的manto
    if (mantoNode.guideMantoId == 0)
    {
      // An id already recorded on the node is kept, so the scroll and the gesture can target a
      // different manto than foremanData.MantoId.
      mantoNode.guideMantoId = foremanData.MantoId;
    }
    _mainList = mantoNode.list;
    ForbiddenTouchEffect(_mainList);
    mantoNode.ScrollToCentre(mantoNode.guideMantoId, () => {
      ScrollToCentreEvent(mantoNode);
    });
  }

  private void ScrollToCentreEvent(MantoNode mantoNode)
  {
    if (_isDestroyed)
    {
      return;
    }
    MantoCellNode cellNode = mantoNode.GetMantoCellNode(mantoNode.guideMantoId);
    GButton speedUpBtn = cellNode.activateNode.foremanNode.skillButton;
    SetGestures(speedUpBtn, speedUpBtn);
  }
}
// 指定manto滚动
public class CommonMantoScrollStep: NPCGuideStep
{
  /// <summary>
  /// Scrolls to ExtraData["mantoId"] and completes after the scroll. A missing entry, or an entry
  /// of 0, ends the step instead.
  /// </summary>
  public CommonMantoScrollStep()
  {
  }

  public override void StepProcess()
  {
    base.StepProcess();
    int mantoId = DictionaryConvert.intValue<string, object>(GuideConfig.ExtraData, "mantoId", 0);
    if (mantoId == 0)
    {
      StepEnd();
      return;
    }
    MantoNode mantoNode = (EducationNode.educationNode.GetChildByTabPage("manto") as MantoNode);
    _mainList = mantoNode.list;
    ForbiddenTouchEffect(_mainList);
    mantoNode.ScrollToCentre(mantoId, ScrollToCentreEvent);
  }

  private void ScrollToCentreEvent()
  {
    if (_isDestroyed)
    {
      return;
    }
    StepComplete();
  }
}
// 检测是否结束解锁第二个Manto的引导
public class CheckIsEndUnlockSecondMantoGuide: NPCGuideStep
{
  /// <summary>
  /// Completes when the trigger manto's cached data shows Unlocked, and ends the step for any other
  /// status.
  /// </summary>
  public CheckIsEndUnlockSecondMantoGuide()
  {
  }
  public override void StepProcess()
  {
    base.StepProcess();
    int mantoId = GuideConfig.Trigger.MantoId;
    MantoData mantoData = DataHandler<MantoDataHandler>.Instance.GetCacheData(mantoId);
    if (mantoData.Status != MantoStatus.Unlocked)
    {
      StepEnd();
      return;
    }
    StepComplete();
  }
}
/// <summary>
/// Scrolls to the manto of the foreman returned by getInMantoCanUpgradeForeman and points at that
/// cell's hire button, using the button's guideTouchNode as the touch area.
/// </summary>
public class TouchMantoUpgradeForemanStep : NPCGuideStep
{
  public TouchMantoUpgradeForemanStep()
  {
  }

  public override void StepProcess()
  {
    base.StepProcess();
    ForemanData foremanData = DataHandler<ForemanDataHandler>.Instance.getInMantoCanUpgradeForeman();    
    int mantoId = foremanData.MantoId;
    MantoNode mantoNode = (EducationNode.educationNode.GetChildByTabPage("manto") as MantoNode);
    _mainList = mantoNode.list;
    ForbiddenTouchEffect(_mainList);
    mantoNode.ScrollToCentre(mantoId, () => {
      ScrollToCentreEvent(mantoNode, mantoId);
    });
  }

  private void ScrollToCentreEvent(MantoNode mantoNode, int mantoId)
  {
    if (_isDestroyed)
    {
      return;
    }
    MantoCellNode cellNode = mantoNode.GetMantoCellNode(mantoId);
    GGraph touchNode = cellNode.activateNode.foremanAddButton.guideTouchNode;
    ForemanHireButton foremanHireButton = cellNode.activateNode.foremanAddButton;
    SetGestures(touchNode, foremanHireButton);
  }
}
/// <summary>
/// Scrolls the current list to the top, then places the gesture on the top bar's speed-up button
/// after a 0.1 s DOTween interval created for that button.
/// </summary>
public class TouchSpeedUpPropsEntryBtnStep : NPCGuideStep
{
  public TouchSpeedUpPropsEntryBtnStep()
  {
  }

  public override void StepProcess()
  {
    base.StepProcess();
    EducationNode.educationNode.currentList.scrollPane.SetPosY(0, false);
    GObject topBtn = EducationNode.educationNode.subTopBar.speedupBtn;
    Sequence guideSignAction = FairyGUIAction.CreateSequence(topBtn);
    guideSignAction.AppendInterval(0.1f).OnComplete(() => {
      SetGestures(topBtn, topBtn);
    });
  }
}
/// <summary>
/// Points at the use button of the speed-up props cell chosen by the trigger TargetId, and ends the
/// step when that cell is missing.
/// </summary>
public class TouchUseSpeedUpPropsBtnStep : NPCGuideStep
{
  public TouchUseSpeedUpPropsBtnStep()
  {
  }

  public override void StepProcess()
  {
    base.StepProcess();
    SpeedUpPropsWindow win = GetTopWindow() as SpeedUpPropsWindow;
    SpeedUpPropsUI.SpeedUpPropsCellNode cellNode = win.GetCellNode(GuideConfig.Trigger.TargetId);
    if (ObjectConvert.isNull(cellNode))
    {
      StepEnd();
      return;
    }
    win.mainNode.maskBg.visible = true;
    // The cell and, after SetGestures, the gesture node are both moved to layer "21", so the
    // gesture shares the cell's layer while the mask is shown.
    Common.ChangeGraphicsLayer(cellNode.displayObject, "21"); // 对应编辑器的Layer21     
    GButton useBtn = cellNode.useBtn;
    SetGestures(useBtn, useBtn);
    Common.ChangeGraphicsLayer(GlobalController.Instance.GuideLayer.guideGesture.gesturesNode.displayObject, "21");
  }
}
/// <summary>
/// Same flow as TouchUseSpeedUpPropsBtnStep, but takes GetCellNode() with no id and hides the
/// window mask on completion.
/// </summary>
public class TouchPropsBtnFromPveGetPropsStep : NPCGuideStep
{
  public TouchPropsBtnFromPveGetPropsStep()
  {
  }

  public override void StepProcess()
  {
    base.StepProcess();
    SpeedUpPropsWindow win = GetTopWindow() as SpeedUpPropsWindow;
    SpeedUpPropsUI.SpeedUpPropsCellNode cellNode = win.GetCellNode();
    if (ObjectConvert.isNull(cellNode))
    {
      StepEnd();
      return;
    }
    win.mainNode.maskBg.visible = true;
    Common.ChangeGraphicsLayer(cellNode.displayObject, "21"); // 对应编辑器的Layer21     
    GButton useBtn = cellNode.useBtn;
    SetGestures(useBtn, useBtn);
    Common.ChangeGraphicsLayer(GlobalController.Instance.GuideLayer.guideGesture.gesturesNode.displayObject, "21");
  }
  public override void StepComplete()
  {
    base.StepComplete();
    SpeedUpPropsWindow win = GetTopWindow() as SpeedUpPropsWindow;
    win.mainNode.maskBg.visible = false;
  }
}
/// <summary>
/// Hides the window mask and points at the close button, or ends the step when the top window is
/// not a SpeedUpPropsWindow.
/// </summary>
public class TouchUseSpeedUpPropsCloseBtnStep : NPCGuideStep
{
  public TouchUseSpeedUpPropsCloseBtnStep()
  {
  }

  public override void StepProcess()
  {
    base.StepProcess();
    SpeedUpPropsWindow win = GetTopWindow() as SpeedUpPropsWindow;
    if (ObjectConvert.isNull(win))
    {
      StepEnd();
      return;
    }
    win.mainNode.maskBg.visible = false;
    GObject closeBtn = win.mainNode.closeButton;
    SetGestures(closeBtn, closeBtn);
  }
}
/// <summary>
/// Shows the guide mask, lifts the speed-up button to layer "21" and completes straight away
/// without calling base.StepProcess.
/// </summary>
public class HighLightSpeedUpPropsStatusStep : NPCGuideStep
{
  public HighLightSpeedUpPropsStatusStep()
  {
  }

  public override void StepProcess()
  {
    EducationNode eduNode = EducationNode.educationNode;
    eduNode.guideMask.visible = true;
    SpeedUpPropsBtn speedupBtn = eduNode.subTopBar.speedupBtn;
    if (speedupBtn != null)
    {
      Common.ChangeGraphicsLayer(speedupBtn.displayObject, "21");
    }
    StepComplete();
  }
}
/// <summary>
/// Undoes HighLightSpeedUpPropsStatusStep on both completion and end: it hides the mask and returns
/// the speed-up button to NGraphics.sortingLayer.
/// </summary>
public class UseSpeedUpPropsNPCDialogueStep : NPCDialogueStep
{
  public UseSpeedUpPropsNPCDialogueStep()
  {
  }
  public override void StepComplete()
  {
    EducationNode eduNode = EducationNode.educationNode;
    eduNode.guideMask.visible = false;
    SpeedUpPropsBtn speedupBtn = eduNode.subTopBar.speedupBtn;    
    if (speedupBtn != null)
    {
      Common.ChangeGraphicsLayer(speedupBtn.displayObject, NGraphics.sortingLayer);
    }
    base.StepComplete();
  }
  public override void StepEnd()
  {
    // StepEnd checks that the education node still exists, whereas StepComplete uses it directly.
    if (EducationNode.educationNode != null)
    {
      EducationNode.educationNode.guideMask.visible = false;
      SpeedUpPropsBtn speedupBtn = EducationNode.educationNode.subTopBar.speedupBtn;
      if (speedupBtn != null)
      {
        Common.ChangeGraphicsLayer(speedupBtn.displayObject, NGraphics.sortingLayer);
      }
    }
    
    base.StepEnd();
  }
}
/// <summary>
/// Resets the props list to x = 0, tweens the trade list to posY 840 and scrolls to the trade
/// order. The gesture is placed later, in PointToTouchArea.
/// </summary>
public class UseSpeedUpPropsByFastTrackStep: NPCDialogueStep
{
  public UseSpeedUpPropsByFastTrackStep()
  {
  }

  public override void StepProcess()
  {
    base.StepProcess();
    TradeNode tradeNode = EducationNode.educationNode.tradeNode;
    ChestProgressNode chestProgressNode = tradeNode.GetProgressNode();
    _mainList = chestProgressNode.propsNode.propsList;
    _mainList.scrollPane.SetPosX(0, false);
    // Bounceback is turned off so the scroll pane doesn't pull back while posY is tweened to 840
    // over 0.5 s, and back on when the tween ends.
    tradeNode.list.scrollPane.bouncebackEffect = false;
    // SetTarget ties the tween to the scroll pane, so DOTween calls that kill by target can stop
    // it.
    DOTween.To(() => tradeNode.list.scrollPane.posY, 
          x => tradeNode.list.scrollPane.SetPosY(x, false), 840, 0.5f)
          .SetTarget(tradeNode.list.scrollPane)
          .OnComplete(() => tradeNode.list.scrollPane.bouncebackEffect = true);
    // 滚动到交易订单
    ScrollToOrderTrade();    
  }

  /// <summary>
  /// Goes to the trade order, then looks up the fast button by the trigger TargetId used as a
  /// reward id. If the button is found, the gesture points at it; otherwise the step ends.
  /// </summary>
  public override void PointToTouchArea()
  {
    int rewardId = GuideConfig.Trigger.TargetId;
    EducationNode.educationNode.GotoTradeOrderEvent();
    FastSpeedUpPropsBtn fastBtn = EducationNode.educationNode.tradeNode.GetFastSpeedUpPropsBtn(rewardId);
    if (!ObjectConvert.isNull(fastBtn))
    {
      SetGestures(fastBtn.guideTouch, fastBtn);
    }
    else
    {
      StepEnd();
    }    
  }
}
// NPC对话DailyReward结束后收尾2条步骤
public class DailyRewardLastStep : NPCDialogueStep
{
  /// <summary>
  /// The constructor is empty and the class overrides nothing, so it behaves as a plain
  /// NPCDialogueStep.
  /// </summary>
  public DailyRewardLastStep()
  {
  }
}
