/*
 * Base class for one step of a guide: it holds the step's config and its owning guide, and moves
 * through GuideStepStatus stages. Init attaches both configs and resets the status to None. Start
 * registers notifications and sets Start. Each later UpdateStatus call moves the step on by one
 * stage: Start to Prepare, then Prepare to Process. While in Process it calls ProcessUpdateStatus,
 * and once Complete it asks the guide for the next step. StepComplete records progress with the
 * guide data handler. StepEnd and ClearGuideData stop the step, which puts the status back to
 * None.
 */
using GameLib.NotificationCenter;

/// <summary>
/// 单步引导的steep类
/// </summary>
public class GuideStep
{
    /// <summary>
    /// IsGotoAnything and IsCurrentAnything compare the config's resource names against this value.
    /// </summary>
    public const string GuideStepResourceNameAnything = "anything";

    /// <summary>
    /// 引导的配置表
    /// </summary>
    public GuideConfig GuideConfig;

    /// <summary>
    /// 引导表具体的步骤数据
    /// </summary>
    public GuideStepConfig Config;

    /// <summary>
    /// 引导步骤的状态
    /// </summary>
    public GuideStepStatus Status;

    // 是否删除状态，当引导通过外来因素被打断了，设置为删除状态.用于防止二次完成导致下个引导直接完成
    protected bool _isDestroyed;
    // 等候窗体创建/销毁完成，UI更新
    protected bool _popupUpdate;

    public bool IsGotoAnything
    {
        get 
        { 
            return Config.GotoResourceName == GuideStepResourceNameAnything;
        }
    }

    public bool IsCurrentAnything
    {
        get 
        {
            return Config.CurrentResourceName == GuideStepResourceNameAnything;
        }
    }

    /// <summary>
    /// True only when the config names a completion notification that is neither null nor empty.
    /// </summary>
    public bool HadStepCompleteNotification
    {
        get
        {
            string notificationName = Config.StepCompleteNotification;
            return notificationName != null && notificationName != string.Empty;
        }
    }

    /// <summary>
    /// 分配字段
    /// </summary>
    /// <param name="stepConfig"></param>
    /// <param name="guideConfig"></param>
    public void Init(GuideStepConfig stepConfig, GuideConfig guideConfig)
    {
        Config = stepConfig;
        this.GuideConfig = guideConfig;
        ResetStatus();
    }

    /// <summary>
    /// Registers the config's completion notification (when it is non-null) and the popup show and
    /// hide notifications. It then clears the destroyed flag, so subclass callbacks that check that
    /// flag act again.
    /// </summary>
    public virtual void Start()
    {
        if (Config.StepCompleteNotification != null)
        {
            NotificationCenter.Default.Register(Config.StepCompleteNotification, this, msg => 
            {
                // Goes through HandlerStepComplete, so the notification completes this step only
                // while it is the guide's current step.
                HandlerStepComplete();
            });
        }

        NotificationCenter.Default.Register("PopupWindowOnShowNotification", this, 
            msg => 
        {
            // Showing a popup and hiding one both raise the same flag.
            _popupUpdate = true;
        });

        NotificationCenter.Default.Register("PopupWindowWillHideNotification", this, msg =>
        {
            _popupUpdate = true;
        });

        _isDestroyed = false;
        Status = GuideStepStatus.Start;
    }

    /// <summary>
    /// 单步停止
    /// </summary>
    public void Stop()
    {
        // Marks the step destroyed before dropping its notification registrations. Timer and
        // scroll callbacks that are still pending see the flag and return.
        _isDestroyed = true;
        NotificationCenter.Default.RemoveRegister(this);
        Status = GuideStepStatus.None;
    }

    public virtual void ResetStatus()
    {
        Status = GuideStepStatus.None;
    }

    public virtual void HandlerStepComplete()
    {
        bool hasGuiding = IsGuidingStep();
        if (hasGuiding)
        {
            StepComplete();
        }
    }

    public virtual void StepPrepare()
    {
        Status = GuideStepStatus.Prepare;
    }

    public virtual void StepProcess()
    {
        Status = GuideStepStatus.Process;
    }

    public virtual void StepComplete()
    {
        // Repeat calls return here, so progress is recorded once per completion. A step with no
        // guide or no guide data also returns, with its status unchanged.
        if (Status == GuideStepStatus.Complete)
        {
            return;
        }

        if (this.GuideConfig == null)
        {
            return;
        }

        if (this.GuideConfig.GuideData == null)
        {
            return;
        }
        Status = GuideStepStatus.Complete;
        // Progress is stored under this step's id before the guide layer is reset and before the
        // optional end.
        DataHandler<GuideDataHandler>.Instance.StepCompleteGuideData(this.GuideConfig.GuideData, Config.Id);
        if (GlobalController.Instance.GuideLayer != null)
        {
            GlobalController.Instance.GuideLayer.ResetGuideLayer();
        }

        if (Config.NeedGuideEnd)
        {
            // StepEnd calls Stop, which sets Status back to None. After that, UpdateStatus never
            // calls StepIn for this step, and the guide ends instead of moving on.
            StepEnd();
        }
    }

    public virtual void StepEnd()
    {
        Stop();
        // GuideConfig must be non-null here. After ClearGuideData it is null, which is why
        // subclasses check it before calling this.
        this.GuideConfig.EndGuide();
    }

    public virtual void StepIn()
    {
        this.GuideConfig.NextStep();
    }

    /// <summary>
    /// 更具当前的状态调用相应的方法
    /// </summary>
    public virtual void UpdateStatus()
    {
        // Each call moves the step at most one stage. A step started now is prepared on this call
        // and processed on the next. Only the Process stage repeats, through ProcessUpdateStatus,
        // and Complete hands off to the guide's next step. A status of None does nothing.
        if (Status == GuideStepStatus.Start)
        {
            StepPrepare();
        }
        else if (Status == GuideStepStatus.Prepare)
        {
            StepProcess();
        }
        else if (Status == GuideStepStatus.Process)
        {
            ProcessUpdateStatus();
        }
        else if (Status == GuideStepStatus.Complete)
        {
            StepIn();
        }
    }

    protected virtual void ProcessUpdateStatus(){}

    /// <summary>
    /// 判断是否正在引导状态
    /// </summary>
    /// <returns></returns>
    public virtual bool IsGuidingStep()
    {
        // Returns true only when a guide is running, its current step exists, this step belongs to
        // a guide, and both the current step id and the current guide id match this step's own.
        if (DataHandler<GuideDataHandler>.Instance.IsGuiding == false)
        {
            return false;
        }

        GuideData currentGuideData = DataHandler<GuideDataHandler>.Instance.CurrentGuideData;
        if (currentGuideData == null)
        {
            return false;
        }

        if (currentGuideData.GuideConfig.GuideCurrentStep == null)
        {
            return false;
        }

        if (this.GuideConfig == null)
        {
            return false;
        }

        return currentGuideData.GuideConfig.GuideCurrentStep.Config.Id == Config.Id && 
            currentGuideData.GuideConfig.Id == this.GuideConfig.Id;
    }

    /// <summary>
    /// 检查list是否含有滚动框
    /// </summary>
    /// <param name="list"></param>
    /// <returns></returns>
    protected bool CheckListHadScrollPane(FairyGUI.GList list)
    {
        // A stopped step never changes a list's scroll pane. A null list, or one without a scroll
        // pane, is skipped too.
        return !_isDestroyed && list != null && list.scrollPane != null;
    }

    /// <summary>
    /// 重置步骤对象
    /// </summary>
    public virtual void ClearGuideData()
    {
        Stop();
        // After this, StepComplete returns early, because GuideConfig is null.
        GuideConfig = null;
    }
    /// <summary>
    /// 屏蔽触摸拖动效果
    /// </summary>
    /// <param name="list"></param>
    protected virtual void ForbiddenTouchEffect(FairyGUI.GList list)
    {
        if (CheckListHadScrollPane(list))
        {
            // With touchEffect off, the list cannot be dragged while the gesture points into it.
            // RestListTouchEffect turns dragging back on under the same checks.
            list.scrollPane.touchEffect = false;
        }
    }

    protected virtual void RestListTouchEffect(FairyGUI.GList list)
    {
        if (CheckListHadScrollPane(list))
        {
            list.scrollPane.touchEffect = true;
        }
    }
}
