/*
 * Keeps the gift pack catalogue and the player's per-pack records, and answers which packs to show
 * and lets the player buy them. OnLoadConfig builds a config per pack id from the "config"
 * section. OnLoadUserData then builds one data record per config id, filled from the server's
 * "main" section. The query methods filter GiftPackList by config type, buy count against
 * BuyLimit, remaining or server time and unlock state, and most sort by config Order. Purchases
 * send a web socket request, apply the reply's changeObject through ModuleManager and post a
 * notification. SetCacheData merges later server updates into both the cache and the saved user
 * data.
 */
using System;
using System.Collections.Generic;

using GameLib;
using GameLib.NotificationCenter;
using GameHTTP;

using Google.Protobuf.Collections;
using System.Linq;

/// <summary>
/// 1.決定是否能看到禮包
/// 2.看到後，出商店UI（數量）
/// 3.購買轉網，request>reply
/// 4.購買
/// 5.網路回來了
/// 6.禮包已購買紀錄，物品想要知道就跟我要
/// </summary>
sealed class GiftPackDataHandler : DataHandler<GiftPackDataHandler>
{
    /// <summary>
    /// Module and action names for the web socket requests: WebCheckCanBuyPack sends canBuy and
    /// WebBuyPack sends buy, both in the GiftPack module.
    /// </summary>
    public const string WebSocketModuleGiftPack = "GiftPack";
    public const string WebSocketActionCheckCanBuy = "canBuy";
    public const string WebSocketActionBuy = "buy";

    /// <summary>
    /// Prefixes for UserDefaults keys. The saved refresh mark is kept per pack id, and the flag per
    /// pack type.
    /// </summary>
    public const string PackRefreshTimeMark = "PackRefreshTimeMark";
    public const string IsRefreshPackRefreshTime = "IsRefreshPackRefreshTime";

    public const int AssignCowboyLevelForPopUpgradePack = 5;
    public bool hasAssignCowboyForUpgradePack = false;

    /// <summary>
    /// Configs keyed by pack id. OnLoadConfig clears and rebuilds this map.
    /// </summary>
    private Dictionary<int, GiftPackConfig> _giftPackConfigs;
    /// <summary>
    /// Data records keyed by pack id. OnLoadUserData creates one for every config key, so an id has
    /// a record only if it is in the config.
    /// </summary>
    private Dictionary<int, GiftPackData> _giftPackDatas;
    private List<GiftPackData> _giftPackList;
    /// <summary>
    /// Configs of type "gold", sorted by Id at load, so GoldPackList keeps that order.
    /// </summary>
    private List<GiftPackConfig> _goldPackConfigList;
    private List<GiftPackData> _goldPackList;
    /// <summary>
    /// Buffers reused by the matching Get*List methods. Each call clears and refills the same list,
    /// so a list returned earlier changes on the next call.
    /// </summary>
    private List<GiftPackData> _limitPackList;
    private List<GiftPackData> _upgradePackList;
    private List<GiftPackData> _hirePackList;
    private List<GiftPackData> _equipPackList;
    private List<GiftPackData> _halloweenDecorationPackList;

    /// <summary>
    /// Rebuilt from _giftPackDatas on every read and returned as the same list object. Don't read
    /// it again while iterating an earlier result, because the getter clears that list.
    /// </summary>
    public List<GiftPackData> GiftPackList
    {
        get 
        {
            if (ObjectConvert.isNull(_giftPackList))
            {
                _giftPackList = new List<GiftPackData>();
            }
            _giftPackList.Clear();

            foreach (var data in _giftPackDatas.Values)
            {
                _giftPackList.Add(data);
            }

            return _giftPackList;
        }
    }

    /// <summary>
    /// Takes only gold configs whose shop product has a nonzero LevelRewardId and maps each one to
    /// its data record. It needs OnLoadUserData to have run; otherwise GetCacheData has no record
    /// to return.
    /// </summary>
    public List<GiftPackData> GoldPackList
    {
        get
        {
            if (ObjectConvert.isNull(_goldPackList))
            {
                _goldPackList = new List<GiftPackData>();
            }
            _goldPackList.Clear();

            foreach (var giftPackConfig in _goldPackConfigList)
            {
                ShopProductConfig shopProductConfig = ShopDataHandler.Instance.GetConfigData(giftPackConfig.ProductId);
                if (shopProductConfig.LevelRewardId != 0)
                {
                    GiftPackData giftPackData = GetCacheData(giftPackConfig.Id);
                    _goldPackList.Add(giftPackData);
                }
            }

            return _goldPackList;
        }
    }

    /// <summary>
    /// _configRelativeURL and _tableName tell the base loader where to read the config. The
    /// finalizer removes the timer callback registered here.
    /// </summary>
    protected override void OnInit()
    {
        _giftPackConfigs = new Dictionary<int, GiftPackConfig>();
        _giftPackDatas = new Dictionary<int, GiftPackData>();
        _goldPackConfigList = new List<GiftPackConfig>();
        _configRelativeURL = "giftPack.json";
        _tableName = "giftPack";

        SingletonData<TimerManager>.Instance.Add(1.0f, 0, CheckPackRefreshTime);
    }

    /// <summary>
    /// Clears only the player records. Configs stay loaded until the next OnLoadConfig.
    /// </summary>
    public override void CleanCacheData()
    {
        _giftPackDatas.Clear();
    }

    /// <summary>
    /// Rebuilds _giftPackConfigs and then _goldPackConfigList from the parsed "config" section.
    /// </summary>
    protected override void OnLoadConfig(UnityEngine.TextAsset textAsset)
    {
        base.OnLoadConfig(textAsset);

        _giftPackConfigs.Clear();
        _goldPackConfigList.Clear();
        foreach (var config in DictionaryConvert.dictionaryValue<string, object>(_config, "config"))
        {
            GiftPackConfig giftPackConfig = new GiftPackConfig();
            // Dictionary.Add throws if two keys convert to the same int. The config is stored
            // before ReloadConfig fills it.
            _giftPackConfigs.Add(ObjectConvert.toInt(config.Key), giftPackConfig);
            giftPackConfig.ReloadConfig(ObjectConvert.toDictionary(config.Value));
        }
        
        foreach (GiftPackConfig config in _giftPackConfigs.Values)
        {
            if(config.Type == "gold")
            {
                _goldPackConfigList.Add(config);
            }
        }
        // Sorting by Id makes GoldPackList deterministic, and it settles ties in GetNeedGoldPack
        // in favour of the lower id, because equal values never replace the current pick.
        _goldPackConfigList.Sort(
            (GiftPackConfig x, GiftPackConfig y) =>
            {
                return x.Id.CompareTo(y.Id);
            }
        );
    }  // OnLoadConfig

    /// <summary>
    /// Walks the config keys, not the server keys. Server entries without a config are dropped, and
    /// every configured pack gets a record, so _config must already be loaded.
    /// </summary>
    protected override void OnLoadUserData()
    {
        _giftPackDatas.Clear();

        var config = DictionaryConvert.dictionaryValue<string, object>(_config, "config");
        var serverUserData = DictionaryConvert.dictionaryValue<string, object>(_userData, "main", new Dictionary<string, object>());

        foreach (var data in config)
        {
            GiftPackData giftPackData = new GiftPackData();
            _giftPackDatas.Add(ObjectConvert.toInt(data.Key), giftPackData);

            object serverData;
            if (serverUserData.TryGetValue(data.Key, out serverData))
            {               
                 giftPackData.ReloadData(ObjectConvert.toDictionary(serverData));     
            }
            else
            {
                // A pack the server has no entry for still gets a record that carries only its id.
                Dictionary<string, object> emptyData = new Dictionary<string, object>()
                {
                    { "id", data.Key }
                };
                giftPackData.ReloadData(emptyData);
            }
        }
    }   // OnLoadUserData

    ~GiftPackDataHandler()
    {
        SingletonData<TimerManager>.Instance.Remove(CheckPackRefreshTime);
    }

    //購買足夠金額且金額最少的金幣包
    public GiftPackData GetNeedGoldPack(long lackGoldCount)
    {
        // Packs at their buy limit are skipped. The first eligible pack seeds the pick. After
        // that, a pack that covers the lack replaces the pick if it is smaller or the pick doesn't
        // cover it, and a pack that doesn't cover the lack replaces an uncovering pick if it is
        // larger. Example with a lack of 500 and values 100, 1000, 600: 100 is taken, then 1000
        // replaces it, then 600 replaces that, so 600 is returned. If no pack covers the lack, the
        // largest one is returned. The result is null when there is no eligible pack.
        GiftPackData resultPackData = null;
        long sameOrNearMoneyValue = 0;
        foreach (var goldPackData in GoldPackList)
        {
            if (goldPackData.BuyCount >= goldPackData.Config.BuyLimit)
            {
                continue;
            }

            long currentMoneyValue = ConfigHandler<RewardDataHandler>.Instance.GetFirstReward(goldPackData.Config.ProductData.LevelRewardId).Count;
            if (ObjectConvert.isNull(resultPackData))
            {
                resultPackData = goldPackData;
                sameOrNearMoneyValue = currentMoneyValue;
                continue;
            }

            if ((currentMoneyValue >= lackGoldCount && (currentMoneyValue < sameOrNearMoneyValue || sameOrNearMoneyValue < lackGoldCount))
                || (currentMoneyValue < lackGoldCount && currentMoneyValue > sameOrNearMoneyValue))
            {
                resultPackData = goldPackData;
                sameOrNearMoneyValue = currentMoneyValue;
            }
        }
        return resultPackData;
    }

    public GiftPackConfig GetCacheConfig(int giftPackId)
    {
        return DictionaryConvert.objectValue(_giftPackConfigs, giftPackId) ?? null;
    }

    public GiftPackData GetCacheData(int giftPackId)
    {
        return DictionaryConvert.objectValue(_giftPackDatas, giftPackId) ?? null;
    }

    /// <summary>
    /// Collects cowboyUpgrade and decoration packs that are not bought out and still have
    /// RemainTime, ordered by Order. There is no unlock check here.
    /// </summary>
    public List<GiftPackData> GetLimitPackList()
    {
        if (ObjectConvert.isNull(_limitPackList))
        {
            _limitPackList = new List<GiftPackData>();
        }

        _limitPackList.Clear();
        foreach (var data in GiftPackList)
        {
            if (data.Config.Type == "cowboyUpgrade" || data.Config.Type == "decoration")
            {
                if (data.BuyCount < data.Config.BuyLimit && data.RemainTime > 0)
                {
                    _limitPackList.Add(data);
                }
            }
        }

        _limitPackList.Sort(
            (GiftPackData x, GiftPackData y) =>
            {
                return x.Config.Order.CompareTo(y.Config.Order);
            }
        );

        return _limitPackList;
    }

    public List<GiftPackData> GetUpgradePackList()
    {
        if (ObjectConvert.isNull(_upgradePackList))
        {
            _upgradePackList = new List<GiftPackData>();
        }

        _upgradePackList.Clear();

        // Each call returns the id of the highest-UnlockLevel unlocked pack of its type, or 0 if
        // none of that type is unlocked.
        int currentLevelGrowth = GetCurrentGrowthPack("levelGrowth");  //重要，等級組合包只能有一個，只顯示現有等級的包
        int currentLevelGold = GetCurrentGrowthPack("levelGold");  //重要，等級組合包只能有一個，只顯示現有等級的包  
        foreach (GiftPackData data in GiftPackList)
        {
            // These ids are excluded before any type test. Both ranges are inclusive, so 10004 and
            // 10009 are both skipped.
            if (data.Id == 12001 || data.Id == 2003 || data.Id == 6001 || data.Id == 6002 || (data.Id >= 10004 && data.Id <= 10009) || (data.Id >= 7004 && data.Id <= 7009))
            {
                continue;
            }

            if (data.Config.Type == "levelGrowth" && data.Id == currentLevelGrowth)
            {
                _upgradePackList.Add(data);
            }
            else if (data.Config.Type == "levelGold" && data.Id == currentLevelGold)
            {
                _upgradePackList.Add(data);
            }
            else if (data.Config.Type == "tierPackage" || data.Config.Type == "cowboySkill" || data.Config.Type == "cowboyFood" || data.Config.Type == "speedUpPropsPack")
            {
                if (DataHandler<UnlockSystemDataHandler>.Instance.isSystemUnlocked("giftPack", ObjectConvert.toString(data.Id)))  
                {
                    _upgradePackList.Add(data);
                }
            }
        }

        _upgradePackList.Sort(
            (GiftPackData x, GiftPackData y) =>
            {
                return x.Config.Order.CompareTo(y.Config.Order);
            }
        );

        return _upgradePackList;
    }

    /// <summary>
    /// Unlocked "cowboyPackage" packs, by Order, whether or not they are bought out.
    /// </summary>
    public List<GiftPackData> GetHirePackList()
    {
        if (ObjectConvert.isNull(_hirePackList))
        {
            _hirePackList = new List<GiftPackData>();
        }

        _hirePackList.Clear();
        foreach (var data in GiftPackList)
        {
            if (data.Config.Type == "cowboyPackage")
            {
                if (DataHandler<UnlockSystemDataHandler>.Instance.isSystemUnlocked("giftPack", ObjectConvert.toString(data.Id)))
                {
                    _hirePackList.Add(data);
                }
            }
        }

        _hirePackList.Sort(
            (GiftPackData x, GiftPackData y) =>
            {
                return x.Config.Order.CompareTo(y.Config.Order);
            }
        );

        return _hirePackList;
    }

    /// <summary>
    /// Unlocked "cowboyEquipment" packs, by Order, whether or not they are bought out.
    /// </summary>
    public List<GiftPackData> GetEquipPackList()
    {
        if (ObjectConvert.isNull(_equipPackList))
        {
            _equipPackList = new List<GiftPackData>();
        }

        _equipPackList.Clear();
        foreach (var data in GiftPackList)
        {
            if (data.Config.Type == "cowboyEquipment")
            {
                if (DataHandler<UnlockSystemDataHandler>.Instance.isSystemUnlocked("giftPack", ObjectConvert.toString(data.Id)))
                {
                    _equipPackList.Add(data);
                }
            }
        }

        _equipPackList.Sort(
            (GiftPackData x, GiftPackData y) =>
            {
                return x.Config.Order.CompareTo(y.Config.Order);
            }
        );

        return _equipPackList;
    }

    public List<GiftPackData> GetHalloweenDecorationPackList()
    {
        if (ObjectConvert.isNull(_halloweenDecorationPackList))
        {
            _halloweenDecorationPackList = new List<GiftPackData>();
        }

        _halloweenDecorationPackList.Clear();
        // The time window is inclusive at both ends, measured against NTPManger's time.
        int servertime = NTPManger.Instance.time;
        foreach (var data in GiftPackList)
        {
            if (data.Config.Type == "halloweenDecoration" && data.BuyCount < data.Config.BuyLimit
                && data.Config.StartTime <= servertime && data.Config.EndTime >= servertime)
            {
                if (DataHandler<UnlockSystemDataHandler>.Instance.isSystemUnlocked("giftPack", ObjectConvert.toString(data.Id)))
                {
                    _halloweenDecorationPackList.Add(data);
                }
            }
        }

        _halloweenDecorationPackList.Sort(
            (GiftPackData x, GiftPackData y) =>
            {
                return x.Config.Order.CompareTo(y.Config.Order);
            }
        );

        return _halloweenDecorationPackList;
    }

    public GiftPackData GetHalloweenCowboyPack()
    {
        return GetEventPack(13101);
    }

    /// <summary>
    /// Unlike GetEventPack, this applies no StartTime/EndTime window. Id 13102 must exist in the
    /// config, since a null record fails at BuyCount.
    /// </summary>
    public GiftPackData GetThanksgivingCowboyPack()
    {
        GiftPackData data = GetCacheData(13102);
        if (data.BuyCount < data.Config.BuyLimit )
        {
            if (DataHandler<UnlockSystemDataHandler>.Instance.isSystemUnlocked("giftPack", ObjectConvert.toString(data.Id)))
            {
                return data;
            }
        }

        return null;
    }

    /// <summary>
    /// Returns the pack only if it isn't bought out, server time is within [StartTime, EndTime] and
    /// it is unlocked; otherwise null. The id must have a record.
    /// </summary>
    public GiftPackData GetEventPack(int giftPackId)
    {
        int servertime = NTPManger.Instance.time;

        GiftPackData data = GetCacheData(giftPackId);
        if (data.BuyCount < data.Config.BuyLimit && data.Config.StartTime <= servertime && data.Config.EndTime >= servertime)
        {
            if (DataHandler<UnlockSystemDataHandler>.Instance.isSystemUnlocked("giftPack", ObjectConvert.toString(data.Id)))
            {
                return data;
            }
        }

        return null;
    }

    /// <summary>
    /// Id 11001 must be configured. The pack is returned until it is bought out, provided it is
    /// unlocked.
    /// </summary>
    public GiftPackData GetStarterPack()
    {
        GiftPackData data = GetCacheData(11001);
        if (data.BuyCount < data.Config.BuyLimit)
        {
            if (DataHandler<UnlockSystemDataHandler>.Instance.isSystemUnlocked("giftPack", ObjectConvert.toString(data.Id)))
            {
                return data;                
            }
        }

        return null;
    }

    /// <summary>
    /// GetPackByType returns a fresh list, so sorting it here leaves no shared state changed.
    /// </summary>
    public int GetCurrentGrowthPack(string type)
    {
        List<GiftPackData> list = GetPackByType(type);
        if (list.Count == 0) return 0;

        list.Sort(
            (GiftPackData x, GiftPackData y) =>
            {
                // Negating the comparison sorts UnlockLevel in descending order. Example: packs at
                // levels 10, 20 and 30 with only 10 and 20 unlocked give the id of the level-20
                // pack.
                return -x.UnlockLevel.CompareTo(y.UnlockLevel);
            }
        );

        foreach (GiftPackData data in list)
        {
            if (DataHandler<UnlockSystemDataHandler>.Instance.isSystemUnlocked("giftPack", data.Id.ToString()))
            {
                return data.Id;
            }
        }
        return 0;
    }

    /// <summary>
    /// Returns a new unsorted list in dictionary order, and it includes bought-out packs.
    /// </summary>
    public List<GiftPackData> GetPackByType(string type)
    {
        List<GiftPackData> result = new List<GiftPackData>();
        foreach (var data in GiftPackList)
        {
            if (data.Config.Type == type)
            {
                result.Add(data);
            }
        }

        return result;
    }

    /// <summary>
    /// Like GetPackByType but keeps only packs not bought out with RemainTime above 0, sorted by
    /// Id. A list of one or zero items is left as it is.
    /// </summary>
    public List<GiftPackData> GetLimitPackByType(string type)
    {
        List<GiftPackData> result = new List<GiftPackData>();
        foreach (var data in GiftPackList)
        {
            if (data.Config.Type == type)
            {
                if (data.BuyCount < data.Config.BuyLimit && data.RemainTime > 0)
                {
                    result.Add(data);
                }
            }
        }

        if (result.Count > 1)
        {
            result.Sort(
                (GiftPackData x, GiftPackData y) =>
                {
                    return x.Id.CompareTo(y.Id);
                }
            );
        }

        return result;
    }

    /// <summary>
    /// Returns null as soon as a pack of the type that isn't bought out has RefreshTime 0, and
    /// drops anything collected so far. CheckHasPack reads that null as false. Packs that are
    /// bought out are never checked for RefreshTime.
    /// </summary>
    public List<GiftPackData> GetShowPeriodicPack(string type)
    {
        List<GiftPackData> result = new List<GiftPackData>();
        foreach (var data in GiftPackList)
        {
            if (data.Config.Type == type)
            {
                if (data.BuyCount < data.Config.BuyLimit)
                {
                    if(data.Config.RefreshTime == 0)
                    {
                        return null;
                    }
                    result.Add(data);
                }
            }
        }

        return result;
    }

    /// <summary>
    /// Unlock is checked on the first pack of this type. If the pack from GetLimitPackData has an
    /// EffectTime above 0, the type counts as timed and needs an open limited pack. Otherwise it is
    /// treated as periodic, and a null from GetShowPeriodicPack gives false.
    /// </summary>
    public bool CheckHasPack(string type)
    {
        GiftPackData packData = GetLimitPackData(type);
        bool hasUnlocked = CheckPackIsUnlocked(type);
        if (hasUnlocked)
        {
            // Only the first pack of the type in GiftPackList order can produce packData, because
            // GetLimitPackData stops there.
            if(packData != null && packData.EffectTime > 0)
            {
                List<GiftPackData> limitPackList = GetLimitPackByType(type);
                hasUnlocked = limitPackList.Count > 0;
            }
            else
            {
                List<GiftPackData> periodicPackList = GetShowPeriodicPack(type);
                if(ObjectConvert.isNull(periodicPackList))
                {
                    return false;
                }
                hasUnlocked = periodicPackList.Count > 0;
            }
        }

        return hasUnlocked;
    }

    /// <summary>
    /// Returns the first unlocked pack of the type with RefreshTime above 0, in dictionary order.
    /// The unlock lookup runs for every pack before its type is compared.
    /// </summary>
    public GiftPackData GetPeriodicPackData(string type)
    {
        foreach (var data in GiftPackList)
        {
            bool hasUnlocked = DataHandler<UnlockSystemDataHandler>.Instance.isSystemUnlocked("giftPack", data.Id.ToString());
            if (hasUnlocked)
            {
                if (data.Config.Type == type)
                {
                    if(data.Config.RefreshTime > 0)
                    {
                        return data;
                    }
                }
            }
        }

        return null;
    }

    /// <summary>
    /// Only the first pack of the type is examined. If its config EffectTime is 0, the result is
    /// null even when later packs of that type have one.
    /// </summary>
    public GiftPackData GetLimitPackData(string type)
    {
        foreach (var data in GiftPackList)
        {
            if (data.Config.Type == type)
            {
                if (data.Config.EffectTime == 0)
                {
                    break;
                }
                return data;
            }
        }

        return null;
    }

    /// <summary>
    /// The unlock state of the first pack of the type stands for the whole type. A missing type, or
    /// a first pack whose id is 0, gives false.
    /// </summary>
    public bool CheckPackIsUnlocked(string type)
    {
        int packId = 0;
        foreach (var data in GiftPackList)
        {
            if (data.Config.Type == type)
            {
                packId = data.Id;
                break;
            }
        }

        if(packId != 0)
        {
            return DataHandler<UnlockSystemDataHandler>.Instance.isSystemUnlocked("giftPack", ObjectConvert.toString(packId));
        }
        return false;
    }

    /// <summary>
    /// Runs on the timer. When a pack's RefreshTime differs from the mark saved for it, the new
    /// value is saved, the type's flag is set and RefreshPackResult is posted with the type.
    /// </summary>
    public void CheckPackRefreshTime(object param = null)
    {
        foreach (var data in GiftPackList)
        {
            // Example: the saved mark is 0 and RefreshTime is 3600. They differ, so 3600 is saved,
            // the flag is set and one post goes out. On the next tick they match and nothing
            // happens. Several packs of one type changing together give several posts, and nothing
            // here clears the flag.
            int saveRefreshTime = Common.IntegerFromUserDefaults(PackRefreshTimeMark + data.Id);
            if (saveRefreshTime != data.RefreshTime)  //這是應該顯示購買週期間内只能顯示剩餘次數但不刷新到達刷新時間才能顯示的功能
            {
                Common.SetIntegerToUserDefaults(data.RefreshTime, PackRefreshTimeMark + data.Id);
                Common.SetBoolToUserDefaults(true, IsRefreshPackRefreshTime + data.Config.Type);
                NotificationCenter.Default.Post("RefreshPackResult", null, data.Config.Type);
            }
        }
    }

    /// <summary>
    /// An empty payload returns before anything is saved. Otherwise each server entry updates the
    /// cached record and the stored "main" map under the same string id, posts GiftPackDataReload
    /// with that record, and everything is saved once after the loop.
    /// </summary>
    public override void SetCacheData(object userData)
    {
        Dictionary<string, object> datas = ObjectConvert.toDictionary(userData);
        if (DictionaryConvert.isEmpty(datas))
        {
            return;
        }
        Dictionary<string, object> serverDatas = DictionaryConvert.dictionaryValue<string, object>(datas, "main");
        Dictionary<string, object> tmpUserData = GetOrCreateMainData();
        foreach (KeyValuePair<string, object> pair in serverDatas)
        {
            string id = pair.Key;
            Dictionary<string, object> serverGiftPackData = ObjectConvert.toDictionary(pair.Value);
            GiftPackData giftPackCache = GetCacheData(ObjectConvert.toInt(id));
            // A pack with no config has no record, as at load.
            if (giftPackCache == null)
            {
                continue;
            }
            giftPackCache.ReloadData(serverGiftPackData);
            tmpUserData[id] = giftPackCache.Data;
            NotificationCenter.Default.Post("GiftPackDataReload", null, giftPackCache);
        }
        SaveUserData();
    }  // setCacheData

    /// <summary>
    /// A NO_ERROR return only means the request was sent. The server's answer arrives later through
    /// the CheckCanBuyPackResult notification. A pack at its buy limit is refused locally and no
    /// request is made.
    /// </summary>
    public ServerErrorCode WebCheckCanBuyPack(int giftPackId)
    {
        GiftPackData giftPackData = GetCacheData(giftPackId);
        ServerErrorCode errorCode = ServerErrorCode.NO_ERROR;
        if (giftPackData.BuyCount >= giftPackData.Config.BuyLimit)
        {
            errorCode = ServerErrorCode.GIFT_PACK_BUY_LIMIT;
        }
        if (errorCode != ServerErrorCode.NO_ERROR)
        {
            return errorCode;
        }

        WebSocketRequest request = WebSocketRequest.CreateRequest(WebSocketModuleGiftPack, WebSocketActionCheckCanBuy, WebCheckCanBuyPackHandler);
        request.SetParams("giftPackId", giftPackId);
        request.RequestStart();
        return ServerErrorCode.NO_ERROR;
    }

    /// <summary>
    /// changeObject is applied only on success, but the result is posted either way so listeners
    /// can read the error code from the response.
    /// </summary>
    private void WebCheckCanBuyPackHandler(HTTPRequest request, HTTPMessage response)
    {
        if (response.ErrorCode == ServerErrorCode.NO_ERROR)
        {
            Dictionary<string, object> dataAll = ObjectConvert.toDictionary(response.Data);
            Dictionary<string, object> changeObject = DictionaryConvert.dictionaryValue<string, object>(dataAll, "changeObject");

            ModuleManager.Instance.SetObjects(changeObject);
        }

        NotificationCenter.Default.Post("CheckCanBuyPackResult", request, response);
    }

    /// <summary>
    /// The only local check is CheckResourceEnough on the pack's shop product; buy count is not
    /// checked here. The pack id must be configured, or GetCacheConfig gives nothing to read
    /// ProductData from.
    /// </summary>
    public ServerErrorCode WebBuyPack(int giftPackId)
    {
        ShopProductConfig shopProductConfig = GetCacheConfig(giftPackId).ProductData;
        ServerErrorCode errorCode = shopProductConfig.CheckResourceEnough;
        if (errorCode != ServerErrorCode.NO_ERROR)
        {
            return errorCode;
        }

        WebSocketRequest request = WebSocketRequest.CreateRequest(WebSocketModuleGiftPack, WebSocketActionBuy, WebBuyPackHandler);
        request.SetParams("giftPackId", giftPackId);
        request.RequestStart();
        return ServerErrorCode.NO_ERROR;
    }

    private void WebBuyPackHandler(HTTPRequest request, HTTPMessage response)
    {
        if (response.ErrorCode == ServerErrorCode.NO_ERROR)
        {
            Dictionary<string, object> dataAll = ObjectConvert.toDictionary(response.Data);
            Dictionary<string, object> changeObject = DictionaryConvert.dictionaryValue<string, object>(dataAll, "changeObject");

            ModuleManager.Instance.SetObjects(changeObject);

            // The handler receives only the request and response, so the pack id is read back from
            // the parameters set in WebBuyPack.
            int giftPackId = DictionaryConvert.intValue<string, object>(request.Params, "giftPackId");

            ShopProductConfig shopProductConfig = GetCacheConfig(giftPackId).ProductData;
            RepeatedField<ObjectKeyCount> objectKeyCounts = CostDataHandler.Instance.GetCostRepeatField(shopProductConfig.CostId);
            // Only the first cost entry is logged as the virtual currency spend. A product with no
            // cost entries logs nothing.
            if (objectKeyCounts.Count > 0)
            {
                ObjectKeyCount objectKeyCount = objectKeyCounts[0];  // key/value
                StatisticDataHandler.Instance.LogGiftPackSpendVirtualCurrencyEvent(giftPackId, objectKeyCount.Key, objectKeyCount.Count);
            }
        }

        NotificationCenter.Default.Post("BuyPackResult", request, response);        
    }
}
