/*
 * Tracks tutorial ("guide") progress by joining the protobuf guide config with per-guide records
 * kept both in user defaults and in the server user data inherited from the base handler. OnInit
 * sets the config file and table names, OnLoadConfig parses the config, and OnLoadUserData must
 * run after it: it reconciles local and server records, then rebuilds the sorted list of
 * incomplete guides. While a guide runs, CurrentGuideData and IsGuiding hold its state; stopping
 * or force-completing a guide bumps its counters in the shared record and pushes it to user data.
 * Records that are complete but not yet uploaded are sent over WebSocket, with _isUploading
 * allowing only one upload in flight.
 */
using System.Collections.Generic;
using Google.Protobuf.Collections;
using UnityEngine;

/// <summary>
/// 引导数据管理器
/// </summary>
internal sealed class GuideDataHandler : DataHandler<GuideDataHandler>
{
    /// <summary>
    /// Holds runtime GuideData only for guides that were non-discarded and incomplete when the list
    /// was last built, sorted by config Order; it is rebuilt on load and emptied by CleanCacheData.
    /// </summary>
    public ExtendList<GuideData> GuideDataList { get; private set; }
    
    /// <summary>
    /// Keyed by the guide id as a string; each value is a dictionary with id, triggerCount,
    /// completeCount, isUpload, stepId and complete, and is created in
    /// CheckReloadLocalAndServerData. It is null until OnLoadUserData has run.
    /// </summary>
    private Dictionary<string, object> _localGuideUserData;

    /// <summary>
    /// WebSocket 模块
    /// </summary>
    public const string WebSocketModuleGuide = "Guide";

    /// <summary>
    /// 本地数据表名
    /// </summary>
    public const string LocalDataTableName = "localGuide";

    /// <summary>
    /// 服务器数据表名
    /// </summary>
    public const string ServerDataTableName = "guide";

    /// <summary>
    /// Maps placeholder tokens to rich-text img tags that point at CommonUI package icons, each
    /// drawn at 100 by 100.
    /// </summary>
    public Dictionary<string, object> IconDictionary = new Dictionary<string, object>()
    {
        { "<MEDALICON>", "<img width='100' height ='100' src='ui://CommonUI/BadgeIcon'/>" },
        { "<GOLDICON>", "<img width='100' height ='100' src='ui://CommonUI/GoldIcon'/>" },
        { "<FOOD>", "<img width='100' height ='100' src='ui://CommonUI/FoodIcon'/>" },
        { "<STAR>", "<img width='100' height ='100' src='ui://CommonUI/StarIcon'/>" },
        { "<PROP>", "<img width='100' height ='100' src='ui://CommonUI/SpeedUpPropsIcon2'/>" },
    };

    /// <summary>
    /// 正在引导
    /// </summary>
    public bool IsGuiding = false;
    
    /// <summary>
    /// 当前引导对象
    /// </summary>
    public GuideData CurrentGuideData = null;

    /// <summary>
    /// 是否触发了新手引导3
    /// </summary>
    public bool IsNewbieGuide3;
    
    /// <summary>
    /// Init管理器
    /// </summary>
    protected override void OnInit()
    {
        // The config file name is relative; the base loader resolves it and hands the asset to
        // OnLoadConfig.
        _configRelativeURL = "guide.bytes";
        _tableName = GuideDataHandler.ServerDataTableName;
        GuideDataList = new ExtendList<GuideData>();
        // Cleared so no guide from a previous session counts as running before the user data is
        // loaded.
        CurrentGuideData = null;
        // Matches the binary Parser.ParseFrom call in OnLoadConfig.
        this.isProtobuf = true;
    }

    public override void DropDB()
    {
        // Writes an empty JSON object over the stored local records but leaves _localGuideUserData
        // in memory untouched, so the reset only shows on the next OnLoadUserData, where every
        // guide then gets a fresh default record.
        Dictionary<string, object> defaultDictionary = new Dictionary<string, object>();
        string jsonString = JsonParse.SerializeObject(defaultDictionary);
        Common.SetStringToUserDefaults(jsonString, GuideDataHandler.LocalDataTableName);
    }

    /// <summary>
    /// 清理缓存数据
    /// </summary>
    public override void CleanCacheData()
    {
        CurrentGuideData = null;
        IsGuiding = false;
        // Clearing the upload flag here means a reply that arrives after the cache is cleaned no
        // longer blocks a later upload.
        _isUploading = false;
        // Iterates a ToArray copy and calls Stop on each guide's config before the list is
        // emptied.
        foreach (var data in GuideDataList.ToArray)
        {
            data.GuideConfig.Stop();
        }
        GuideDataList.Clear();
    }
    private GuideConfigRoot _guideConfigRoot;

    /// <summary>
    /// 加载配置表
    /// </summary>
    protected override void OnLoadConfig(TextAsset textAsset)
    {
        base.OnLoadConfig(textAsset);
        // _guideConfigRoot must be set before OnLoadUserData, because both reconciliation and
        // InitConfig read it.
        _guideConfigRoot = GuideConfigRoot.Parser.ParseFrom(textAsset.bytes);
    }

    /// <summary>
    /// 加载本地数据
    /// </summary>
    protected override void OnLoadUserData()
    {
        string guideJson = Common.StringFromUserDefaults(GuideDataHandler.LocalDataTableName);
        // A missing or unparsable string gives null, which is replaced below by an empty
        // dictionary, so every guide is then treated as new.
        _localGuideUserData = JsonParse.DeserializeObject<Dictionary<string, object>>(guideJson);
        if (_localGuideUserData == null)
        {
            _localGuideUserData = new Dictionary<string, object>();
        }
        // Reconciliation has to come first: InitConfig builds each GuideData from the record it
        // leaves behind and expects that record to exist.
        CheckReloadLocalAndServerData();
        InitGuideDataList();
    }
    
    public GuideConfig GetGuideConfig(int guideId)
    {
        // Returns null for an id that has no entry in the config map.
        return _guideConfigRoot.Config.objectValue(guideId, null);
    }

    /// <summary>
    /// 存储本地数据
    /// </summary>
    private void SaveLocalData()
    {
        // Serializes the whole record dictionary each time, not only the entry that changed.
        string guideJson = JsonParse.SerializeObject(_localGuideUserData);
        Common.SetStringToUserDefaults(guideJson, GuideDataHandler.LocalDataTableName);
    }

    /// <summary>
    /// 检查重新加载引导数据
    /// </summary>
    private void CheckReloadLocalAndServerData()
    {
        // Runs in two passes. The first pass creates a default record for each non-discarded guide
        // that lacks one and marks it complete if any of three checks passes. The second pass then
        // copies server values over local ones, so the server wins. For example, a record set
        // complete by the relevance check ends up complete false if the server record says false.
        bool shouldSaveLocalData = false;
        var guideConfigMap = _guideConfigRoot.Config;
        foreach (KeyValuePair<int, GuideConfig> kvp in guideConfigMap)
        {
            var guideConfig = kvp.Value;
            if (guideConfig.Discard)
            {
                continue;
            }
            var guideId = guideConfig.Id;
            var localGuideData = _localGuideUserData.dictionaryValue(ObjectConvert.toString(guideId, null), null);
            // A new record is added only after the checks, so the completion checks still apply to
            // a guide the user has never seen.
            bool isCreate = false;
            if (localGuideData == null)
            {
                localGuideData = new Dictionary<string, object>()
                {
                    { "id", guideId },
                    { "triggerCount", 0 },
                    { "completeCount", 0 },
                    { "isUpload", false },
                    { "stepId", 0 },
                    { "complete", false }
                };
                isCreate = true;
            }
            //如果客户端引导不是完成状态，检查是否有条件完成
            if (!localGuideData.boolValue("complete", false))
            {
                //检查相关联条件是否满足
                if (CheckRelevanceCanComplete(guideConfig))
                {
                    localGuideData["complete"] = true;
                    shouldSaveLocalData = true;
                }
                //不保存本地数据
                if (CheckNotSaveCanComplete(guideConfig))
                {
                    localGuideData["complete"] = true;
                    shouldSaveLocalData = true;
                }
                //老用户解锁roomTab实施情景引导（加过滤处理）
                if (CheckOldUserUnlockTabGuide(guideId))
                {
                    localGuideData["complete"] = true;
                    shouldSaveLocalData = true;
                }
            }
            if(isCreate)
            {
                _localGuideUserData.Add(ObjectConvert.toString(guideId),localGuideData);
                shouldSaveLocalData = true;
            }
        }
        // Server entries whose id has no local record are skipped. This includes discarded guides,
        // which got no record in the first pass.
        foreach (KeyValuePair<string, object> kvp in _userData)
        {
            var serverGuideData = ObjectConvert.toDictionary(kvp.Value);
            var id = serverGuideData.intValue("id", 0);
            var localGuideData = _localGuideUserData.dictionaryValue(ObjectConvert.toString(id), null);
            if (localGuideData != null)
            {
                localGuideData["triggerCount"] = serverGuideData.intValue("triggerCount", 0);
                localGuideData["completeCount"] = serverGuideData.intValue("completeCount", 0);
                localGuideData["isUpload"] = serverGuideData.boolValue("isUpload", false);
                localGuideData["complete"] = serverGuideData.boolValue("complete", false);
                localGuideData["stepId"] = serverGuideData.intValue("stepId", 0);
                // Set for every matching server entry, even when the values are unchanged, so any
                // server data causes one local save.
                shouldSaveLocalData = true;
            }
        }
        if (shouldSaveLocalData)
        {
            SaveLocalData();
        }
    }

    /// <summary>
    /// 初始化GuideData的数组
    /// </summary>
    private void InitGuideDataList()
    {
        // Calls Stop on the old guides' configs before rebuilding, so a reload does not leave two
        // sets of configs running.
        if (GuideDataList.Count > 0)
        {
            foreach (var data in GuideDataList.ToArray)
            {
                data.GuideConfig.Stop();
            }
            GuideDataList.Clear();
        }
        InitConfig();
        // Uploads records that reconciliation marked complete but that were never sent.
        CheckUploadGuideData();
    }

    /// <summary>
    /// 当数据加载完成后初始化GuideConfig
    /// </summary>
    private void InitConfig()
    {
        var guideConfigs = _guideConfigRoot.Config;
        // Init runs on every non-discarded config, including completed ones, but only incomplete
        // guides enter the list.
        foreach (KeyValuePair<int, GuideConfig> kvp in guideConfigs)
        {
            var guideConfig = kvp.Value;
            if (guideConfig.Discard)
            {
                continue;
            }
            int guideId = guideConfig.Id;
            Dictionary<string, object> guideData = GetGuideData(guideId);
            GuideData data = new GuideData();
            data.ReloadData(guideData);
            data.UpdateGuideConfig(guideConfig);
            guideConfig.Init();
            if (data.Complete == false)
            {
                GuideDataList.Add(data);
            }
        }
        // Sorts ascending by config Order; for example, Orders 3, 1, 2 give the list in the order
        // 1, 2, 3.
        GuideDataList.Sort((GuideData x, GuideData y) => {
            return x.GuideConfig.Order.CompareTo(y.GuideConfig.Order);
        });
        // CreateCondition runs only after sorting and only for the listed, incomplete guides.
        foreach (var data in GuideDataList.ToArray)
        {
            data.GuideConfig.CreateCondition();
        }
    }

    /// <summary>
    /// 检查相关性是否满足条件
    /// </summary>
    /// <returns><c>true</c>, if relevance can complete was checked, <c>false</c> otherwise.</returns>
    /// <param name="config">Config.</param>
    private bool CheckRelevanceCanComplete(GuideConfig config)
    {
        // Relevance is read from the server user data (_userData), not from local records. Any one
        // related guide that is complete there is enough to return true.
        if (config.RelevanceIds != null)
        {
            foreach (int relevanceId in config.RelevanceIds)
            {
                Dictionary<string, object> serverData = _userData.dictionaryValue(ObjectConvert.toString(relevanceId), null);
                //相关联Id完成就return
                if (serverData != null && serverData.boolValue("complete", false))
                {
                    return true;
                }
            }
        }
        // Each special case below completes a guide when the user's existing progress shows the
        // guide's lesson is already behind them. Stage, manto and reward-box checks are combined
        // with OldGuideIdComplete.
        if (config.Id == GuideId.RemindToTouchMantoOre)
        {
            var saveMantoId = config.Trigger.SaveMantoId;
            MantoData mantoData =DataHandler<MantoDataHandler>.Instance.GetCacheData(saveMantoId);
            if (mantoData != null)
            {
                if (mantoData.Status == MantoStatus.Activate || mantoData.Status == MantoStatus.Unlocked)
                {
                    return true;
                }
            }
        }
        
        //老用户已完成主界面消耗教学，不再进入主界面消耗教学
        if (config.Id == GuideId.NewbieGuide)
        {
            bool isPass = DataHandler<PveDataHandler>.Instance.checkStageIdIsPass(101);
            if (isPass || OldGuideIdComplete())
            {
                return true;
            }
        }

        //老用户已完成背包相关引导，不再进入背包相关引导
        if (config.Id == GuideId.NewbieGuide2)
        {
            bool hadRewardBox = DataHandler<OrderDataHandler>.Instance.hadRewardBoxData();
            if (hadRewardBox || OldGuideIdComplete())
            {
                return true;
            }
        }

        //老用户已完成tab栏地图的引导
        if (config.Id == GuideId.NewbieGuide3)
        {
            bool isPass = DataHandler<PveDataHandler>.Instance.checkStageIdIsPass(102);
            if (isPass || OldGuideIdComplete())
            {
                return true;
            }
        }
        //老用户已完成牛仔培育界面的引导
        if (config.Id == GuideId.NewbieGuide5)
        {
            // Looks up the manto with id 2 and completes the guide when that manto is no longer
            // Locked.
            MantoData mantoData = DataHandler<MantoDataHandler>.Instance.GetCacheData(2);
            if (mantoData.Status != MantoStatus.Locked || OldGuideIdComplete())
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// 新手引导1是否完成
    /// </summary>
    /// <returns><c>true</c>, if new bie guide1 completed was newed, <c>false</c> otherwise.</returns>
    public bool NewBieGuide1Completed()
    {
        return GetGuideComplete(GuideId.NewbieGuide);
    }
    
    /// <summary>
    /// 情景引导6是否完成
    /// </summary>
    /// <returns><c>true</c>, if new bie guide1 completed was newed, <c>false</c> otherwise.</returns>
    public bool NewBieGuide6Completed()
    {
        return GetGuideComplete(GuideId.NewbieGuide6);
    }

    /// <summary>
    /// Short-circuits, so CurrentGuideData is read only while IsGuiding is true.
    /// </summary>
    public bool IsNewBieGuide6() => IsGuiding && CurrentGuideData.GuideConfig.Id == GuideId.NewbieGuide6;
    
    /// <summary>
    /// 老用户是否完成引导
    /// </summary>
    /// <returns><c>true</c>, if new bie guide1 completed was newed, <c>false</c> otherwise.</returns>
    private bool OldGuideIdComplete()
    {
        // Uses GetGuideComplete, so a guide counts as complete if either its local record or its
        // in-memory instance says so.
        bool id1Complete = GetGuideComplete(GuideId.OldId1);
        bool id51Complete = GetGuideComplete(GuideId.OldId2);

        //是老用户 过滤情景引导
        if (id1Complete || id51Complete)
        {
            return true;
        }

        return false;
    }
    
    
    /// <summary>
    /// 检查不需要保存的条件是否满足
    /// </summary>
    /// <returns><c>true</c>, if save can complete was checked, <c>false</c> otherwise.</returns>
    /// <param name="config">Config.</param>
    private bool CheckNotSaveCanComplete(GuideConfig config)
    {
        // Returns true only for a NotSave config whose id is Addforeman. Every activated manto
        // with an id at or below the trigger MantoId must have a foreman, and the trigger manto
        // itself must be Activate. For example, with trigger 3 and activated mantos 1, 2, 3, 5, a
        // missing foreman on 3 gives false, while a missing foreman on 5 is ignored.
        if (config == null)
        {
            return false;
        }
        if (config.NotSave)
        {
            int guideId = config.Id;
            //情境引导11，当前的已激活的Manoid比引导要求的Manoid多时满足
            if (guideId == GuideId.Addforeman)
            {
                int triggerMantoId = config.Trigger.MantoId;
                //先批量检查表中该MantoId之前的Manto等级，工头是否任命
                List<MantoData> activatedMantoDatas = DataHandler<MantoDataHandler>.Instance.ActivatedMantoDatas;
                foreach (var data in activatedMantoDatas)
                {
                    ForemanData foremanData = DataHandler<ForemanDataHandler>.Instance.GetForemanByMantoId(data.id);
                    //评估过程中的矿机不予考虑
                    if (data.id <= triggerMantoId)
                    {
                        if (foremanData.isNull())
                            return false;
                    }
                }
                //再检查当前Manto是否已经可用
                MantoData currentMantoData = DataHandler<MantoDataHandler>.Instance.GetCacheData(triggerMantoId);
                if (currentMantoData.Status == MantoStatus.Activate)
                {
                    return true;
                }
            }
        }
        return false;
    }

    private bool CheckOldUserUnlockTabGuide(int guideId)
    {
        // For these four guides, unlocking the "league" system counts as completion.
        if (guideId == GuideId.TradeTab || guideId == GuideId.NewbieGuide || guideId == GuideId.PveUnlock ||guideId == GuideId.DailyRewardsUnlock)
        {
            return DataHandler<UnlockSystemDataHandler>.Instance.isSystemUnlocked("league");
        }
        return false;
    }
    /// <summary>
    /// 检查不需要保存的情境引导是否已经达成条件，可保存在服务器数据库
    /// </summary>
    /// <param name="config">Config.</param>
    public void CheckNotSaveCanSave(GuideConfig config)
    {
        // Applies only to a NotSave Addforeman guide that is not yet complete. When its condition
        // now holds, it is force-completed through SaveCompleteGuideDataWithGuideId.
        if (config == null)
        {
            return;
        }

        if (config.NotSave)
        {
            int guideId = config.Id;
            //如果已经完成，不保存服务器
            if (GetGuideComplete(guideId))
            {
                return;
            }
            if (guideId == GuideId.Addforeman)
            {
                if (CheckNotSaveCanComplete(config))
                {
                    SaveCompleteGuideDataWithGuideId(guideId);
                }
            }
        }
    }

    /// <summary>
    /// 压测用的引导数据处理代码
    /// </summary>
    public void TestCompleteAllGuide()
    {
        foreach (var guideData in GuideDataList.ToArray)
        {
            Dictionary<string, object> localGuideData = _localGuideUserData.dictionaryValue(ObjectConvert.toString(guideData.GuideConfig.Id), null);
            // Adds the full limits to the counters. The guide becomes complete whenever the
            // earlier CompleteCount was at least zero; for example, 0 plus a limit of 1 gives 1,
            // which meets the limit of 1.
            guideData.CompleteCount += guideData.GuideConfig.CompleteLimit;
            guideData.TriggerCount += guideData.GuideConfig.Trigger.Limit;
            guideData.Complete = guideData.CompleteCount >= guideData.GuideConfig.CompleteLimit;
            localGuideData["triggerCount"] = guideData.TriggerCount;
            localGuideData["completeCount"] = guideData.CompleteCount;
            localGuideData["complete"] = guideData.Complete;
            SetUserData(ObjectConvert.toString(guideData.GuideConfig.Id), localGuideData, false);
            guideData.ReloadData(localGuideData);
            // Guides stay in GuideDataList; they are only flagged complete, and their configs are
            // stopped.
            guideData.GuideConfig.Stop();
        }
        SaveLocalData();
    }

    /// <summary>
    /// 检查是否所有引导全部完成
    /// </summary>
    /// <returns><c>true</c>, if all guide complete was checked, <c>false</c> otherwise.</returns>
    public bool CheckAllGuideComplete()
    {
        // Returns true for an empty list. Only the in-memory Complete flags are checked, not the
        // local records.
        bool allComplete = true;
        foreach (var guideData in GuideDataList.ToArray)
        {
            if (guideData.Complete == false)
            {
                allComplete = false;
                break;
            }
        }
        return allComplete;
    }

    /// <summary>
    /// 检查是否需要上传数据
    /// </summary>
    public void CheckUploadGuideData()
    {
        // Skips the call while a previous upload is in flight. Records that become complete in the
        // meantime are picked up by the next call.
        if (_isUploading == false)
        {
            Dictionary<string, object> uploadList = new Dictionary<string, object>();
            foreach (KeyValuePair<string, object> kvp in _localGuideUserData)
            {
                var uploadData = ObjectConvert.toDictionary(kvp.Value);
                int id = uploadData.intValue("id", 0);
                bool complete = uploadData.boolValue("complete", false);
                bool isUpload = uploadData.boolValue("isUpload", false);
                // Only records that are complete and not yet uploaded are sent. isUpload is set to
                // true before serializing, so the payload carries true.
                if (isUpload == false && complete)
                {
                    uploadData["isUpload"] = true;
                    uploadList.Add(ObjectConvert.toString(id), uploadData);
                }
            }
            if (uploadList.Count > 0)
            {
                string jsonString = JsonParse.SerializeObject(uploadList);
                WebUploadGuide(jsonString);
            }
        }
    }

    /// <summary>
    /// 获取本地的Guide数据的Dictionary结构
    /// </summary>
    /// <returns>The guid data.</returns>
    /// <param name="guideId">Guide identifier.</param>
    public Dictionary<string, object> GetGuideData(int guideId)
    {
        // Returns null when the guide has no local record, for example a discarded guide.
        return _localGuideUserData.dictionaryValue(ObjectConvert.toString(guideId), null);
    }

    public GuideData GetGuideInstanceData(int guideId)
    {
        // Linear search over the list; guides that were complete when the list was built are not
        // found and give null.
        foreach (var data in GuideDataList.ToArray)
        {
            if(data.GuideConfig.Id == guideId )
            {
                return data;
            }
        }
        return null;
    }

    /// <summary>
    /// 从本地数据库中获取Guide是否达成条件的状态
    /// </summary>
    /// <param name="guideId">Guide identifier.</param>
    public bool GetGuideComplete(int guideId)
    {
        // Without a local record the result is false, even if an in-memory instance exists.
        Dictionary<string, object> localGuideData = GetGuideData(guideId);
        if (localGuideData == null)
        {
            return false;
        }
        bool isComplete = localGuideData.boolValue("complete", false);
        //兼容实时更新本地数据的步骤
        if(isComplete == false)
        {
            // Falls back to the runtime instance, whose Complete flag can be set before the local
            // record is written.
            var guideData = GetGuideInstanceData(guideId);
            if (guideData != null && guideData.Complete)
            {
                isComplete = true;
            }
        }
        return isComplete;
    }

    public bool HadAreaIntensifyGuide()
    {
        // Always returns false.
        return false;
    }

    /// <summary>
    /// 检查当前引导是否需要触发
    /// </summary>
    public void CheckGuideTrigger(GuideData guideData)
    {
        bool triggered = guideData.GuideConfig.CheckGuideTriggere();
        if (triggered)
        {
            Common.Log("触发引导id " + guideData.GuideConfig.Id);
            if (guideData.GuideConfig.Id == GuideId.NewbieGuide3)
            {
                IsNewbieGuide3 = true;
            }

            //触发即完成
            if (CurrentGuideData.GuideConfig.TriggerToSaveData)
            {
                SaveGuideToDataBase();
            }
        }
    }

    /// <summary>
    /// 停止当前指导
    /// </summary>
    public void StopGuideData()
    {
        if (CurrentGuideData == null)
        {
            return;
        }
        Common.Log("StopGuideData " + CurrentGuideData.GuideConfig.Id);
        GlobalController.Instance.RemoveGuideLayerNode();
        // Guides saved at trigger time are not saved again here. Other guides are saved on stop,
        // unless CheckLastStepToSaveData is set and the guide did not reach its last step.
        if (CurrentGuideData.GuideConfig.TriggerToSaveData == false)
        {
            if (CurrentGuideData.GuideConfig.CheckLastStepToSaveData == false)
            {
                SaveGuideToDataBase();
            }
            else if (CurrentGuideData.GuideConfig.IsLastStep)
            {
                SaveGuideToDataBase();
            }
        }
        if (CurrentGuideData.GuideConfig.Id == GuideId.NewbieGuide2)
        {
            if (EducationUI.EducationNode.educationNode != null && EducationUI.EducationNode.educationNode.mantoNode != null)
            {
                EducationUI.EducationNode.educationNode.mantoNode.ReloadTestUI();
            }
        }
        
        Dictionary<string, object> localGuideData = GetGuideData(CurrentGuideData.GuideConfig.Id);
        // Refreshes the instance from the record that SaveGuideToDataBase just updated; Stop is
        // called on the config only once the guide is complete.
        CurrentGuideData.ReloadData(localGuideData);
        if (CurrentGuideData.Complete)
        {
            CurrentGuideData.GuideConfig.Stop();
        }
        CheckNotSaveCanSave(CurrentGuideData.GuideConfig);
        // Cleared only after CheckNotSaveCanSave, which still reads the config taken from
        // CurrentGuideData.
        CurrentGuideData = null;
        IsGuiding = false;
        CheckUploadGuideData();
    }

    /// <summary>
    /// 结束当前Guide并显示解锁动画
    /// </summary>
    public void EndGuideData()
    {
        StopGuideData();
        // Runs only after StopGuideData has finished. It hands control back to the user and queues
        // the system-unlock animation.
        GlobalController.Instance.controlType = GlobalControlType.User;
        SingletonData<PopupManager>.Instance.AddAnimation(AnimationOption.GuideUnlockSystem);
        SingletonData<PopupManager>.Instance.TriggerAniOption();
    }
    
    /// <summary>
    /// 当达到某一步引导时直接完成的情况，对于无烦恼等引导起到配置保护作用
    /// </summary>
    /// <param name="guideId">Guide identifier.</param>
    public void SaveCompleteGuideDataWithGuideId(int guideId)
    {
        GuideData guideData = GetGuideInstanceData(guideId);
        if (guideData == null)
        {
            return;
        }

        // Does nothing for guides that are not in the list or are already complete. Only
        // Addforeman is handled.
        if (GetGuideComplete(guideId))
        {
            return;
        }
        //情境引导11，当前的已激活的Manoid比引导要求的Manoid多时满足
        if (guideId == GuideId.Addforeman)
        {
            if (CheckNotSaveCanComplete(GetGuideConfig(guideId)))
            {
                ConstraintSaveGuideData(guideId,1);
            }
            return;
        }
    }
    
     /// <summary>
    /// 防止玩家中断数据的预防机制
    /// </summary>
    /// <param name="guideId">Guide identifier.</param>
    public void ConstraintSaveGuideData(int guideId,int stepId = 1)
    {
        GuideData guideData = GetGuideInstanceData(guideId);
        if (guideData == null)
        {
            return;
        }
        Dictionary<string, object> localGuideData = GetGuideData(guideData.GuideConfig.Id);
        // Forces completion by adding the full limits, as in TestCompleteAllGuide. For example,
        // CompleteCount 0 with CompleteLimit 2 becomes 2, which meets the limit.
        guideData.CompleteCount += guideData.GuideConfig.CompleteLimit;
        guideData.TriggerCount += guideData.GuideConfig.Trigger.Limit;
        guideData.Complete = guideData.CompleteCount >= guideData.GuideConfig.CompleteLimit;
        localGuideData["stepId"] = stepId;
        localGuideData["triggerCount"] = guideData.TriggerCount;
        localGuideData["completeCount"] = guideData.CompleteCount;
        localGuideData["complete"] = guideData.Complete;
        guideData.ReloadData(localGuideData);
        // The record is written to user data before CheckUploadGuideData, so the upload sees the
        // new complete flag.
        SetUserData(ObjectConvert.toString(guideData.GuideConfig.Id), localGuideData,true);
        CheckUploadGuideData();
        DataHandler<StatisticDataHandler>.Instance.LogTutorialCompleteEvent(guideData.GuideConfig.Id, stepId);
    }

    public void StepCompleteGuideData(GuideData guideData, int stepId)
    {
        if (guideData == null)
        {
            return ;
        }
        Dictionary<string, object> localGuideData = GetGuideData(guideData.GuideConfig.Id);
        // Records step progress and clears isUpload. CheckUploadGuideData still sends the record
        // only if it is also complete.
        localGuideData["stepId"] = stepId;
        localGuideData["isUpload"] = false;
        SetUserData(ObjectConvert.toString(guideData.GuideConfig.Id), localGuideData, true);
        CheckUploadGuideData();
        DataHandler<StatisticDataHandler>.Instance.LogTutorialCompleteEvent(guideData.GuideConfig.Id, stepId);
    }
    
    /// <summary>
    /// 将完成Guide数据保存本地与服务器
    /// </summary>
    private void SaveGuideToDataBase()
    {
        // NotSave guides never change their counters here; they complete only through the
        // Addforeman path.
        if (CurrentGuideData.GuideConfig.NotSave == false)
        {
            Dictionary<string, object> localGuideData = _localGuideUserData.dictionaryValue(ObjectConvert.toString(CurrentGuideData.GuideConfig.Id), null);
            // Each successful stop adds one to both counters. With CompleteLimit 2, the first stop
            // gives 1 (not complete) and the second gives 2 (complete).
            CurrentGuideData.CompleteCount += 1;
            CurrentGuideData.TriggerCount += 1;
            CurrentGuideData.Complete = CurrentGuideData.CompleteCount >= CurrentGuideData.GuideConfig.CompleteLimit;
            localGuideData["triggerCount"] = CurrentGuideData.TriggerCount;
            localGuideData["completeCount"] = CurrentGuideData.CompleteCount;
            localGuideData["complete"] = CurrentGuideData.Complete;
            // No upload happens here; StopGuideData calls CheckUploadGuideData after it clears the
            // current guide.
            SetUserData(ObjectConvert.toString(CurrentGuideData.GuideConfig.Id), localGuideData,true);
        }
    }

    /// <summary>
    /// 触发和终端两个地方实时更新引导状态
    /// </summary>
    public void UpdateGuideStepStatus()
    {
        if (IsGuiding == false)
        {
            return;
        }
        if (null != CurrentGuideData) {
            // Does nothing unless a guide is both marked as guiding and set as current.
            CurrentGuideData.GuideConfig.UpdateStatus();
        }
    }
    
    /* ----------- WebSocket 相关处理代码 ----------- */

    private bool _isUploading;

    /// <summary>
    /// 上传引导数据
    /// </summary>
    public void WebUploadGuide(string dataJson)
    {
        // Set before the request starts, so CheckUploadGuideData skips any call made until the
        // reply arrives.
        _isUploading = true;
        GameHTTP.WebSocketRequest request = GameHTTP.WebSocketRequest.CreateRequest(
            GuideDataHandler.WebSocketModuleGuide,
            "update",
            WebHandlerUpdateGuide
        );
        // The request shows no activity indicator and no error popup; failures only clear the flag
        // in the handler.
        request.IndicatorType = GameHTTP.ActivityIndicatorType.None;
        request.PopupType = GameHTTP.ErrorPopupType.None;
        request.SetParams("data", dataJson);
        request.RequestStart();
    }

    private void WebHandlerUpdateGuide(GameHTTP.HTTPRequest request, GameHTTP.HTTPMessage response)
    {
        if (response.ErrorCode != ErrorCode.NONE)
        {
            // On error only the flag is cleared; isUpload stays as it was in the records, and
            // nothing is saved.
            _isUploading = false;
            return;
        }
        // Re-reads the JSON that was sent, so exactly the records in that request are marked
        // uploaded.
        var requestData = request.Params.stringValue("data", null);
        var requestDic = JsonParse.DeserializeObject<Dictionary<string,object>>(requestData);
        foreach (var kvp in requestDic)
        {
            var guideData = kvp.Value.toDictionary();
            var guideId = guideData.intValue("id", 0);
            var localGuideData = _localGuideUserData.dictionaryValue(ObjectConvert.toString(guideId), null);
            localGuideData["isUpload"] = true;
            var serverData = _userData.dictionaryValue(ObjectConvert.toString(guideId), null);
            // When the server data has no entry for the guide, the local record is stored as that
            // entry; otherwise only isUpload is changed on the server entry.
            if (serverData == null)
            {
                SetUserData(ObjectConvert.toString(guideId), localGuideData, false);
            }
            else
            {
                serverData["isUpload"] = true;
                SetUserData(ObjectConvert.toString(guideId), serverData, false);
            }
        }
        SaveLocalData();
        SaveUserData();
        // Cleared last, after both stores are saved, so a new upload cannot start in between.
        _isUploading = false;
    }
}
