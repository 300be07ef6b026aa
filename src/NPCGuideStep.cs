/*
 * Drives a guide step in which an NPC speaks a series of configured lines and then points the
 * player at a control. The step is a state machine on TextStatus: StepProcess starts it at
 * ShowInPrepare, ProcessUpdateStatus advances the In, Text and Out states on each update, and taps
 * on the guide mask (through TouchGuideLayerMaskNotification) skip the typing or move to the next
 * line. Human-type text runs through the education node's NPC dialog, and any other type runs
 * through the guide layer's dialog box. Subclasses override StepPrepare or StepProcess and call
 * SetGestures, ScrollToManto or ScrollToOrderTrade to place the pointer, and they record any list
 * they lock in _mainList so that ending or completing the step restores its touch effect.
 */
using System;
using Google.Protobuf.Collections;
using System.Collections.Generic;
using DG.Tweening;
using GameLib.NotificationCenter;
using FairyGUI;
using PVEUI;
using BackpackUI;
using EducationUI;
using SetDecorationUI;
using CommonUI;
using Battle;
using GuideUI;

public class NPCGuideStep : GuideStep
{
    /// <summary>
    /// Copied from Config.TextType in InitTexts; NPCTextType.NPCTextTypeHuman routes every phase
    /// through EducationNode, and any other value uses the guide layer's dialog.
    /// </summary>
    protected string _textType;
    /// <summary>
    /// Set only when an EducationNode exists; its humanData state must be "npcGuide" before a
    /// human-type dialog is shown.
    /// </summary>
    NpcButton _npcNode;

    /// <summary>
    /// Local copy of Config.TextList, rebuilt on every InitTexts, so an empty or null config list
    /// gives a count of zero.
    /// </summary>
    protected List<GuideTextConfig> _textList;
    /// <summary>
    /// Index of the line on screen; it is incremented only after a hide or show-out animation
    /// finishes, or directly when the next line keeps the same location.
    /// </summary>
    protected int _playTextIndex;
    private NPCGuideStepStatus _textStatus;
    /// <summary>
    /// Non-null only while a line is typing in the guide layer dialog; set to null when the typing
    /// ends or is skipped.
    /// </summary>
    TypingEffect _typingEffect;

    /// <summary>
    /// Fixed in InitTexts; when false the step skips the dialog states and a mask tap has no effect
    /// because the status stays None.
    /// </summary>
    bool _hadTexts;

    /// <summary>
    /// List whose touch effect the step has turned off; StepEnd, StepComplete and ClearGuideData
    /// release it.
    /// </summary>
    protected GList _mainList;
    
    public NPCGuideStep() : base()
    {
        // Registered for the whole life of the object, so every instance hears every mask tap;
        // TouchGuideLayerMaskEvent filters out taps when the status is None or this step is not
        // the guiding one.
        NotificationCenter.Default.Register("TouchGuideLayerMaskNotification", this, msg =>
        {
            TouchGuideLayerMaskEvent();
        });

        _textList = new List<GuideTextConfig>();
        TextStatus = NPCGuideStepStatus.None;
    }
    public NPCGuideStepStatus TextStatus
    {
        get
        {
            return _textStatus;
        }

        set
        {
            // Setting the current value again does nothing, so no entry action runs twice;
            // ShowOutEvent therefore sets None after StepComplete without effect.
            if (_textStatus == value)
            {
                return;
            }

            _textStatus = value;
            if (_textStatus == NPCGuideStepStatus.ShowText)
            {
                // Entering ShowText restores normal touch, which undoes the Block set before hide
                // or show-out animations.
                GlobalController.Instance.SetTouchStatus(GuideNodeLayerTouchStatus.Normal);
            }
            else if (_textStatus == NPCGuideStepStatus.ShowTextPrepare)
            {
                ShowTextPrepareEvent();
            }
            else if (_textStatus == NPCGuideStepStatus.ShowOutPrepare)
            {
                ShowOutPrepareEvent();
            }
            else if (_textStatus == NPCGuideStepStatus.ShowTextEnd)
            {
                ShowTextEndEvent();
            }
            else if (_textStatus == NPCGuideStepStatus.ShowInPrepare)
            {
                GlobalController.Instance.ResetGuideLayer();
            }
            else if (_textStatus == NPCGuideStepStatus.None && _textType == NPCTextType.NPCTextTypeHuman)
            {
                if (EducationNode.educationNode != null)
                {
                    EducationNode.educationNode.PlayHideNpcDialog(null);
                }
            }
        }
    }
    public override void ClearGuideData()
    {
        // Stops any pending scroll timers before the base clears its data, so a delayed
        // ScrollToMantoTimer cannot run against cleared state.
        ClearScroll();
        _mainList = null;

        base.ClearGuideData();
    }
    public virtual void InitTexts()
    {
        _textList.Clear();

        RepeatedField<GuideTextConfig> textList = Config.TextList;
        if (textList != null)
        {
            _textList.AddRange(textList);
        }

        _hadTexts = _textList.Count > 0;
        _playTextIndex = 0;

        _textType = Config.TextType;

        if (EducationNode.educationNode != null)
        {
            _npcNode = EducationNode.educationNode.groundNode.npcButton;
            // Only an idle NPC is moved into "npcGuide"; ShowInPrepareEvent waits for that state
            // before the human dialog can appear.
            if (_npcNode.humanData.currentState.type == "npcIdle")
            {
                _npcNode.humanData.Enter("npcGuide");
            }
        }

        bool hideArrow = Config.HideArrow;

        // Passes the HideArrow flag on, and SetNpcDialogArrowVisible inverts it to hide the
        // dialog's tab group.
        SetNpcDialogArrowVisible(hideArrow);
    }
    public GuideTextConfig GetTextData(int index)
    {
        return _textList.objectValue<GuideTextConfig>(index);
    }
    public IPopupWindow GetTopWindow()
    {
        return PopupManager.Instance.GetTopWindow();
    }

    public override void StepPrepare()
    {
        base.StepPrepare();

        InitTexts();

        // Runs after InitTexts so that each step starts from a reset guide layer before subclasses
        // place their gestures.
        GlobalController.Instance.ResetGuideLayer();
    }
    public override void StepProcess()
    {
        base.StepProcess();

        // With no configured lines the status goes straight to None, and the subclass's pointer
        // works without any dialog.
        if (_hadTexts)
        {
            TextStatus = NPCGuideStepStatus.ShowInPrepare;
        }
        else
        {
            TextStatus = NPCGuideStepStatus.None;
        }
    }
    public override void StepEnd()
    {
        if (_mainList != null)
        {
            RestListTouchEffect(_mainList);
            _mainList = null;
        }

        TextStatus = NPCGuideStepStatus.None;
        
        base.StepEnd();
    }
    public override void StepComplete()
    {
        if (_mainList != null)
        {
            RestListTouchEffect(_mainList);
            _mainList = null;
        }

        TextStatus = NPCGuideStepStatus.None;
        
        base.StepComplete();
    }
    /// <summary>
    /// Handles only the states that need repeated work; the other states wait for animation
    /// callbacks or taps.
    /// </summary>
    protected override void ProcessUpdateStatus()
    {
        if (TextStatus == NPCGuideStepStatus.None)
        {
        }
        else if (TextStatus == NPCGuideStepStatus.ShowInPrepare)
        {
            ShowInPrepareEvent();
        }
        else if (TextStatus == NPCGuideStepStatus.ShowIn)
        {
            ShowInEvent();
        }
        else if (TextStatus == NPCGuideStepStatus.ShowTextPrepare)
        {
        }
        else if (TextStatus == NPCGuideStepStatus.ShowText)
        {
            if (_typingEffect != null)
            {
                // Print returning false marks the end of the typing and moves the status to
                // ShowTextEnd.
                if (!_typingEffect.Print())
                {
                    NPCTextAnimationFinish();
                }
            }
            else
            {
                NPCTextAnimationFinish();
            }
        }
        else if (TextStatus == NPCGuideStepStatus.ShowTextEnd)
        {
        }
        else if (TextStatus == NPCGuideStepStatus.ShowOutPrepare)
        {
        }
        else if (TextStatus == NPCGuideStepStatus.ShowOut)
        {
            ShowOutEvent();
        }

        // _setGestures is set by SetGestures and _popupUpdate comes from the base; once both hold,
        // the step ends as soon as the expected window is no longer on top.
        if (_setGestures && _popupUpdate && !isSetGesturesNode())
        {
            StepEnd();
        }
    }
    
    /// <summary>
    /// Returns false when the popup stack no longer matches the configured resource, and true when
    /// no name is set or NotCheckPopup is on. For "EducationNode", any open popup gives false; for
    /// any other name, the top window's ResourceName must be equal to it.
    /// </summary>
    public virtual bool isSetGesturesNode()
    {
        string gesturesResourceName = Config.CurrentResourceName;
        bool notCheckPopup = Config.NotCheckPopup;

        if (!string.IsNullOrEmpty(gesturesResourceName) && !notCheckPopup)
        {
            IPopupWindow topWindow = PopupManager.Instance.GetTopWindow();
            if (gesturesResourceName == "EducationNode")
            {
                if (topWindow != null)
                {
                    return false;
                }
            }
            else if (topWindow == null || topWindow.ResourceName != gesturesResourceName)
            {
                return false;
            }
        }

        return true;
    }
    /// <summary>
    /// Fills the guide layer dialog with the current line and starts typing it; without a guide
    /// layer nothing is shown and _typingEffect stays as it was.
    /// </summary>
    void ReloadNpcMainView()
    {
        GuideTextConfig textData = GetTextData(_playTextIndex);

        string text = textData.Text;
        string location = textData.Location;

        if (GlobalController.Instance.HadGuideLayer())
        {
            GlobalController.Instance.GuideLayer.ReloadNPCDialogText(text, location);

            // The line types out while the status is ShowText; a tap shows it whole.
            _typingEffect = new TypingEffect(GlobalController.Instance.GuideLayer.GetNpcDialogNode().dialogText);
            _typingEffect.Start();
        }
    }
    /// <summary>
    /// Human-type path: the text is localized here before it is shown in the education node's
    /// dialog.
    /// </summary>
    void CreateShowNpcDialog()
    {
        GuideTextConfig textData = GetTextData(_playTextIndex);

        string text = textData.Text;
        if (EducationNode.educationNode != null)
        {
            EducationNode.educationNode.ShowNpcDialogResetView(Common.LocalizedStringForKey(text));
        }

        TextStatus = NPCGuideStepStatus.ShowIn;
    }

    public virtual void ShowInPrepareEvent()
    {
        if (_textType == NPCTextType.NPCTextTypeHuman)
        {
            // Returns without changing the status, so the step stays in ShowInPrepare and retries
            // on the next update until the NPC state exists and is "npcGuide".
            if (_npcNode == null || _npcNode.humanData == null || _npcNode.humanData.currentState == null)
            {
                return;
            }

            if (_npcNode.humanData.currentState.type == "npcGuide")
            {
                CreateShowNpcDialog();
            }
        }
        else
        {
            ReloadNpcMainView();
            // Prepares the NPC animation for the line's Location and NpcIndex before ShowIn
            // triggers PlayNPCAnimation.
            RestNPCAnimationView();

            TextStatus = NPCGuideStepStatus.ShowIn;
        }
    }
    public virtual void ShowInEvent()
    {
        TextStatus = NPCGuideStepStatus.ShowTextPrepare;
    }
    public virtual void ShowTextPrepareEvent()
    {
        PlayNPCAnimation();
    }
    public virtual void ShowOutEvent()
    {
        // StepComplete already sets the status to None, so the assignment after it does not run
        // the None entry action again.
        StepComplete();
        
        TextStatus = NPCGuideStepStatus.None;
    }
    public virtual void ShowOutPrepareEvent()
    {
    }
   
    public virtual bool CanTouchEvent()
    {
        return true;
    }

    public virtual void ShowTextEndEvent()
    {
    }
    /// <summary>
    /// Moves to the next line when the current one is not the last. Human type hides the dialog and
    /// re-enters ShowInPrepare in the callback. Otherwise a changed Location plays the show-out for
    /// the current line, and an unchanged one swaps the text at once and goes back to ShowIn
    /// without a show-out.
    /// </summary>
    public virtual void NPCTextTouchFinish()
    {
        int nextIndex = _playTextIndex + 1;
        GuideTextConfig nextTextData = GetTextData(nextIndex);
        
        if (_textType == NPCTextType.NPCTextTypeHuman)
        {
            // Touch is blocked while the hide animation plays so that a second tap cannot advance
            // twice; the callback restores it.
            GlobalController.Instance.SetTouchStatus(GuideNodeLayerTouchStatus.Block);
            EducationNode.educationNode.PlayHideNpcDialog(delegate()
            {
                _playTextIndex++;
                TextStatus = NPCGuideStepStatus.ShowInPrepare;

                GlobalController.Instance.SetTouchStatus(GuideNodeLayerTouchStatus.Normal);
            });
        }
        else
        {
            string nextLocation = nextTextData.Location;

            GuideTextConfig currentTextData = GetTextData(_playTextIndex);
            string currentLocation = currentTextData.Location;

            if (!nextLocation.Equals(currentLocation))
            {
                GlobalController.Instance.SetTouchStatus(GuideNodeLayerTouchStatus.Block);
                PlayShowOutAnimation(currentLocation, false);
            }
            else
            {
                _playTextIndex++;

                ReloadNpcMainView();
                TextStatus = NPCGuideStepStatus.ShowIn;
            }
        }
    }
    /// <summary>
    /// Shared end of typing, reached both when Print finishes and when a tap skips it.
    /// </summary>
    public virtual void NPCTextAnimationFinish()
    {
        if (_typingEffect != null)
        {
            _typingEffect = null;
        }

        TextStatus = NPCGuideStepStatus.ShowTextEnd;
    }
    /// <summary>
    /// Ends the last line: human type hides the dialog, and any other type plays the show-out with
    /// end set to true. Both reach NPCTextShowOutAnimationComplete, which sets ShowOut, and the
    /// next update calls StepComplete.
    /// </summary>
    public virtual void NPCTextFinishAndComplete()
    {
        if (_textType == NPCTextType.NPCTextTypeHuman)
        {
            GlobalController.Instance.SetTouchStatus(GuideNodeLayerTouchStatus.Block);
            EducationNode.educationNode.PlayHideNpcDialog(delegate()
            {
                GlobalController.Instance.SetTouchStatus(GuideNodeLayerTouchStatus.Normal);
                NPCTextShowOutAnimationComplete();
            });
        } else
        {
            // 全部结束，如果有展示动画，那么先播放 npc 的展示动画
            GuideTextConfig currentTextData = GetTextData(_playTextIndex);
            string currentLocation = currentTextData.Location;

            PlayShowOutAnimation(currentLocation, true);
        }
    }
    public virtual void NPCTextShowOutAnimationComplete()
    {
        TextStatus = NPCGuideStepStatus.ShowOut;
    }
    
    void TouchGuideLayerMaskEvent()
    {
        if (TextStatus == NPCGuideStepStatus.None)
        {
            return;
        }

        bool isThisStep = IsGuidingStep();
        if (!isThisStep)
        {
            return;
        }

        if (TextStatus == NPCGuideStepStatus.ShowText)
        {
            if (_typingEffect != null)
            {
                // A tap during typing cancels it and reloads the full line, so the text appears
                // whole at once.
                _typingEffect.Cancel();

                GuideTextConfig textData = GetTextData(_playTextIndex);
                string text = textData.Text;
                string location = textData.Location;

                if (GlobalController.Instance.HadGuideLayer())
                {
                    GlobalController.Instance.GuideLayer.ReloadNPCDialogText(text, location);
                }

                NPCTextAnimationFinish();
            }
        }
        else if (TextStatus == NPCGuideStepStatus.ShowTextEnd)
        {
            if (CanTouchEvent())
            {
                if (_hadTexts)
                {
                    // With three lines, index 2 satisfies 2 >= 3 - 1 and finishes the step, while
                    // index 0 or 1 advances to the next line.
                    if (_playTextIndex >= (_textList.Count - 1))
                    {
                        NPCTextFinishAndComplete();
                    }
                    else
                    {
                        NPCTextTouchFinish();
                    }
                }
                else
                {
                    // This case is reached only when the status is ShowTextEnd but no texts were
                    // loaded.
                    StepComplete();
                }
            }
        }
    }
    
    public void RestNPCAnimationView()
    {
        GuideTextConfig textData = GetTextData(_playTextIndex);
        GlobalController.Instance.GuideLayer.NPCDialogAnimationPrepare(textData.Location, textData.NpcIndex);
    }
    public void PlayNPCAnimation()
    {
        if (_textType == NPCTextType.NPCTextTypeHuman)
        {
            EducationNode.educationNode.PlayShowNpcDialog(delegate()
            {
                TextStatus = NPCGuideStepStatus.ShowText;
                // The human dialog has no typing effect, so the status passes through ShowText
                // (restoring touch) and goes at once to ShowTextEnd.
                TextStatus = NPCGuideStepStatus.ShowTextEnd;
            });
        }
        else
        {
            GuideNodeLayer guideLayer = GlobalController.Instance.GuideLayer;
            // When the dialog box's x is 0, the status goes straight to ShowText with no entry
            // animation; otherwise the guide layer animation runs first.
            if (guideLayer.npcDialogBoxNode.x == 0)
            {
                TextStatus = NPCGuideStepStatus.ShowText;
            }
            else
            {
                guideLayer.PlayNPCAnimation(delegate ()
                {
                    TextStatus = NPCGuideStepStatus.ShowText;
                });
            }
        }
    }
    /// <summary>
    /// Sets the status to ShowOutPrepare, plays the show-out for the given location, and in the
    /// callback either finishes (end is true) or advances the index and re-enters ShowInPrepare. It
    /// then restores touch and prepares the animation view for the index as it now stands.
    /// </summary>
    public void PlayShowOutAnimation(string location, bool end)
    {
        TextStatus = NPCGuideStepStatus.ShowOutPrepare;

        GuideNodeLayer guideLayer = GlobalController.Instance.GuideLayer;
        guideLayer.PlayShowOutAnimation(location, delegate ()
        {
            if (end)
            {
                NPCTextShowOutAnimationComplete();
            }
            else
            {
                _playTextIndex++;
                TextStatus = NPCGuideStepStatus.ShowInPrepare;
            }

            GlobalController.Instance.SetTouchStatus(GuideNodeLayerTouchStatus.Normal);
            
            RestNPCAnimationView();
        });
    }
    
    bool _setGestures;
    /// <summary>
    /// Shows the configured gesture and points at targetObj inside areaObj; a null
    /// gesturesTypeString falls back to Config.GesturesTypeString. Setting _setGestures turns on
    /// the popup check in ProcessUpdateStatus.
    /// </summary>
    public void SetGestures(GObject targetObj, GObject areaObj, string gesturesTypeString = null)
    {
        if (gesturesTypeString == null)
        {
            gesturesTypeString = Config.GesturesTypeString;
        }

        bool hadGestures = Config.HadGestures;
        bool hadEffect = Config.HadEffect;
        bool notTouch = Config.NotTouch;
        GlobalController.Instance.GuideLayer.PlayGesturesNode(gesturesTypeString, hadGestures, hadEffect);
        GlobalController.Instance.GuideLayer.PointToTarget(targetObj, areaObj, notTouch);

        _setGestures = true;
    }
    void SetNpcDialogArrowVisible(bool hideArrow)
    {
        var npcNode = GlobalController.Instance.GuideLayer.GetNpcDialogNode();
        npcNode.tabGroup.visible = !hideArrow;
    }

    /// <summary>
    /// These fields are held between ScrollToManto and its delayed timer callback, and ClearScroll
    /// resets them.
    /// </summary>
    int _scrollMantoId;
    TweenCallback _scrollCallBack;
    NPCGuideStepMantoGesturesType _scrollMantoGesturesType;
    /// <summary>
    /// Default delay in seconds between starting a scroll and placing the gesture.
    /// </summary>
    const float TimerDelay = 0.2f;

    void ClearScroll()
    {
        Timers.inst.Remove(ScrollToOrderTradeTimer);

        Timers.inst.Remove(ScrollToMantoTimer);
        _scrollMantoId = 0;

        _scrollCallBack = null;

        _scrollMantoGesturesType = NPCGuideStepMantoGesturesType.None;
    }
    void RunCallBack()
    {
        if (_scrollCallBack != null)
        {
            _scrollCallBack();
            _scrollCallBack = null;
        }
    }
    /// <summary>
    /// Locks the manto list's touch effect, centres the list on mantoId, and after the delay places
    /// the gesture of the given type and runs the callback. A zero delay does this at once, and any
    /// other delay uses a timer that fires once.
    /// </summary>
    public void ScrollToManto(int mantoId, NPCGuideStepMantoGesturesType gesturesType = NPCGuideStepMantoGesturesType.None, float delay = TimerDelay, TweenCallback callback = null)
    {
        _scrollMantoId = mantoId;
        _scrollMantoGesturesType = gesturesType;
        _scrollCallBack = callback;

        MantoNode mantoNode = EducationNode.educationNode.mantoNode;
		_mainList = mantoNode.list;
		ForbiddenTouchEffect(_mainList);

        mantoNode.ScrollToCentre(_scrollMantoId, null);

        if (delay.isZero())
        {
            ScrollToMantoTimer();
        }
        else
        {
            Timers.inst.Add(delay, 1, ScrollToMantoTimer);
        }
    }
    void ScrollToMantoTimer(object param = null)
    {
        // The timer may fire after the step is destroyed; returning here keeps gestures and the
        // callback from acting on it.
        if (_isDestroyed)
        {
            return;
        }

        SetMantoGestures();

        RunCallBack();
    }
    void SetMantoGestures()
    {
        // With None the gesture is skipped, but the callback still runs in ScrollToMantoTimer.
        if (_scrollMantoGesturesType == NPCGuideStepMantoGesturesType.None)
        {
            return;
        }

        MantoNode mantoNode = EducationNode.educationNode.mantoNode;
        // A missing manto node, cell or touch target ends the step, because there is nothing to
        // point at.
        if (mantoNode == null)
        {
            StepEnd();
            return;
        }
        MantoCellNode mantoCell = mantoNode.GetMantoCellNode(_scrollMantoId);
        if (mantoCell == null)
        {
            StepEnd();
            return;
        }

        GObject guideTouch = null;
        GObject area = null;

        if (_scrollMantoGesturesType == NPCGuideStepMantoGesturesType.Foreman)
        {
            guideTouch = mantoCell.activateNode.foremanAddButton.guideTouchNode;
            area = mantoCell.activateNode.foremanAddButton;
        }
        else if (_scrollMantoGesturesType == NPCGuideStepMantoGesturesType.TNT)
        {
            guideTouch = mantoCell.guideTouchTNTNode;
            area = mantoCell.guideTouchTNTNode;
        }
        else if (_scrollMantoGesturesType == NPCGuideStepMantoGesturesType.Manto)
        {
            guideTouch = mantoCell.guideTouchNode;
            area = mantoCell.guideTouchNode;
        }

        if (guideTouch == null || area == null)
        {
            StepEnd();
            return;
        }

        SetGestures(guideTouch, area);
    }

    /// <summary>
    /// Works like ScrollToManto for the trade list, without a scroll call; after the delay it
    /// points at the order cell's confirm button and runs the callback.
    /// </summary>
    public void ScrollToOrderTrade(float delay = TimerDelay, TweenCallback callback = null)
    {
        _scrollCallBack = callback;

        TradeNode tradeNode = EducationNode.educationNode.tradeNode;
		_mainList = tradeNode.list;
		ForbiddenTouchEffect(_mainList);
        
        if (delay.isZero())
        {
            ScrollToOrderTradeTimer();
        }
        else
        {
            Timers.inst.Add(delay, 1, ScrollToOrderTradeTimer);
        }
    }
    void ScrollToOrderTradeTimer(object param = null)
    {
        if (_isDestroyed)
        {
            return;
        }

        PointToTouchArea();

        RunCallBack();
    }

    /// <summary>
    /// Virtual so that subclasses can choose another target; a missing order cell ends the step.
    /// </summary>
    public virtual void PointToTouchArea()
    {
        TradeNode tradeNode = EducationNode.educationNode.tradeNode;
        OrderCellNode orderCell = tradeNode.GetOrderCellNode();
        if (orderCell == null)
        {
            StepEnd();
            return;
        }
        GObject area = orderCell.confirmButton;

        SetGestures(area, area);
    }
}
