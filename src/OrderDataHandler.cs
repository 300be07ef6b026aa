/*
 * Holds the order configuration and each order's user state, and sends order completion requests
 * to the server. OnLoadConfig parses the protobuf config and builds the reward box. OnLoadUserData
 * must run after it, because it gives every configured order a default OrderData and then overlays
 * the server "main" data. SetCacheData either rebuilds everything or merges partial updates,
 * saves, and posts notifications. PlayerPrefs keeps each order's chosen batch-size index.
 * WebCompleteTrade checks the order before sending a socket request, and its handler fills the
 * reward id lists that listeners read after CompleteTradeResult.
 */
using System;
using System.Collections.Generic;
using Google.Protobuf.Collections;
using UnityEngine;
using GameHTTP;
using GameLib.NotificationCenter;
using Google.Protobuf;
using GameLib;


public class OrderDataHandler : DataHandler<OrderDataHandler>
{
    public const string WebSocketModuleOrder = "Order";
    public const string WebSocketActionCompleteOrder = "complete";

    /// <summary>
    /// Filled from "boxRewardId" in the complete-order response, skipping zero ids, and cleared
    /// when each response arrives.
    /// </summary>
    public List<int> CompleteRewardIds = new List<int>();
    public List<int> CompleteRareRewardIds = new List<int>();

    /// <summary>
    /// Formatted with an order id; the stored int is an index into the count list from
    /// GetMultigroupOrderList.
    /// </summary>
    public const string SelectOrderCountKey = "SelectOrderCount{0}";
    public const string SetSelectAllKey = "SetSelectAllKey";

    /// <summary>
    /// A group whose last count equals this value offers the select-all batch;
    /// GetSellAllMultigroupOrderUserLevel looks for it.
    /// </summary>
    public const long AllSelectCount = 0;
    /// <summary>
    /// Set in OnLoadConfig to the MinLevel of the first group ending in AllSelectCount, or 0 if
    /// none does.
    /// </summary>
    public int AllSelectUserLevel = 0;
    /// <summary>
    /// The index that SetSelectAll writes for every order, and the upper cap GetSelectIndex applies
    /// to saved indices.
    /// </summary>
    public const int AllSelectIndex = 2;

    private OrderConfigRoot _configRoot;

    /// <summary>
    /// Keyed by order id and built only from config ids, so server data for an id missing from
    /// config is dropped.
    /// </summary>
    private Dictionary<int, OrderData> _oreTradeDatas;

    private RewardBoxData _rewardBoxData;

    // --正常运行时，不能复位，一个界面检查未完成的web请求会影响到其他界面
    private OrderWebStatus _webStatus;

    /// <summary>
    /// Snapshot of IsRareBox taken when a complete-order response arrives, before the response's
    /// object changes are applied.
    /// </summary>
    public bool IsOriginRareBox = false;

    public OrderDataHandler()
    {

    }

    public RewardBoxData RewardBoxData
    {
        get
        {
            return _rewardBoxData;
        }
    }

    /// <summary>
    /// These accessors dereference _rewardBoxData, which stays null until OnLoadConfig has run.
    /// </summary>
    public long PointsCount
    {
        get
        {
            return _rewardBoxData.PointData.count;
        }
    }

    public int CostPoints
    {
        get
        {
            return _rewardBoxData.CostPoints;
        }
    }

    public int OriginalCostPoints
    {
        get
        {
            return _rewardBoxData.OriginalCostPoints;
        }
    }

    public int RewardId
    {
        get
        {
            return _rewardBoxData.RewardId;
        }
    }

    public bool IsRareBox
    {
        get
        {
            return _rewardBoxData.IsRareBox;
        }
    }

    public int RewardRate
    {
        get
        {
            return _rewardBoxData.Config.Sequence.RewardRate;
        }
    }

    protected override void OnInit()
    {
        _oreTradeDatas = new Dictionary<int, OrderData>();
        // The base class loads order.bytes as binary protobuf because of this flag.
        isProtobuf = true;
        _configRelativeURL = "order.bytes";
        _tableName = "order";
        _webStatus = OrderWebStatus.None;
    }

    public override void CleanCacheData()
    {
        // Resets every in-flight request flag and clears the locally cached order points.
        _webStatus = OrderWebStatus.None;
        // 清理点数的本地缓存
        ConfigHandler<ObjectDataHandler>.Instance.CleanDataByKey("orderPoint");
    }

    /// <summary>
    /// The status is a set of bit flags: add ORs bits in, remove masks them out, and check is true
    /// if any requested bit is set, so checkWebStatus(A | B) holds while only A is set.
    /// </summary>
    public void addWebStatus(OrderWebStatus webStatus)
    {
        _webStatus |= webStatus;
    }

    public void removeWebStatus(OrderWebStatus webStatus)
    {
        _webStatus &= ~webStatus;
    }

    public bool checkWebStatus(OrderWebStatus webStatus)
    {
        return (_webStatus & webStatus) != 0;
    }

    protected override void OnLoadConfig(TextAsset textAsset)
    {
        base.OnLoadConfig(textAsset);
        _configRoot = OrderConfigRoot.Parser.ParseFrom(textAsset.bytes);
        _rewardBoxData = new RewardBoxData();
        _rewardBoxData.Config = _configRoot.RewardBox;
        // Depends on the multigroup table, so it is computed only once config is parsed.
        AllSelectUserLevel = GetSellAllMultigroupOrderUserLevel();
    }

    protected override void OnLoadUserData()
    {
        _oreTradeDatas.Clear();
        foreach (var pair in _configRoot.Config)
        {
            OrderData orderData = new OrderData();
            _oreTradeDatas.Add(pair.Key, orderData);
            // Seeding with just the id gives every configured order a default state even when the
            // server sent nothing for it.
            orderData.ReloadData(new Dictionary<string, object> {
                {"id", pair.Key},
            });
            orderData.ReloadUnlockData();
        }

        Dictionary<string, object> mainData = _userData.dictValueForKey<string, object>("main", null);
        if (!mainData.isEmpty()) {
            foreach (var pair in mainData) {
                // Server keys are strings; a key that does not parse becomes 0 and is then looked
                // up like any other id.
                int key = pair.Key.toInt(0);
                var data = _oreTradeDatas.objectValue(key);
                // An order with no config is left out.
                if (data == null) {
                    continue;
                }
                _oreTradeDatas[pair.Key.toInt(0)] = data;
                data.ReloadData(pair.Value.toDictionary());
            }
        }
        // Called even when "rewardBox" is absent, in which case null is passed.
        _rewardBoxData.ReloadData(_userData.dictValueForKey<string, object>("rewardBox", null));
    }

    public bool hadRewardBoxData()
    {
        // Only checks whether the raw user data contains a "rewardBox" entry, not whether it is
        // valid.
        return _userData.dictValueForKey<string, object>("rewardBox", null) != null;
    }
    public OrderConfig GetCacheConfig(int oreId)
    {
        return _configRoot.Config.objectValue(oreId);
    }

    public OrderData GetCacheData(int oreId)
    {
        return _oreTradeDatas.objectValue(oreId);
    }

    public List<long> GetMultigroupOrderList()
    {
        int userLevel = UserDataHandler.Instance.GameUserData.userLevel;
        foreach (var pair in _configRoot.MultigroupOrder)
        {
            // The bounds are inclusive, and the first matching group in enumeration order wins.
            if (userLevel >= pair.Value.MinLevel && userLevel <= pair.Value.MaxLevel)
            {
                return pair.Value.Count.toList();
            }
        }
        return new List<long>();
    }
    public int GetSellAllMultigroupOrderUserLevel()
    {
        foreach (var pair in _configRoot.MultigroupOrder)
        {
            List<long> list = pair.Value.Count.toList();
            // Only the last count of each group is compared against AllSelectCount.
            long endValue = list.objectValue(list.Count - 1);
            if (endValue == AllSelectCount)
            {
                return pair.Value.MinLevel;
            }
        }
        return 0;
    }

    public void SetSelectAll()
    {
        // GetInt returns 0 for a missing key, so the defaults are written once and the flag then
        // blocks later runs.
        int isSelect = PlayerPrefs.GetInt(SetSelectAllKey);
        if (isSelect == 1)
        {
            return;
        }
        foreach (var pair in _oreTradeDatas)
        {
            string key = string.Format(SelectOrderCountKey, pair.Value.Id);
            PlayerPrefs.SetInt(key, AllSelectIndex);
        }
        PlayerPrefs.SetInt(SetSelectAllKey, 1);
        PlayerPrefs.Save();
    }
    public long GetSelectCount(int index)
    {
        List<long> list = GetMultigroupOrderList();
        if (list.Count == 0)
        {
            // No group covers the level: one batch.
            return 1;
        }
        // An out-of-range saved index falls back to the first entry: with counts [1, 5, 0] and
        // index 3 the result is 1.
        if (index >= list.Count)
        {
            index = 0;
        }
        return list[index];
    }
    public int GetSelectIndex(int id)
    {
        string key = string.Format(SelectOrderCountKey, id);
        int selectIndex = PlayerPrefs.GetInt(key);
        // A missing key reads as 0; larger stored values are capped at AllSelectIndex, so 7
        // becomes 2.
        return selectIndex > AllSelectIndex ? AllSelectIndex : selectIndex;
    }

    public void SaveSelectOrderCountIndex(int id, int index)
    {
        string key = string.Format(SelectOrderCountKey, id);
        PlayerPrefs.SetInt(key, index);
        PlayerPrefs.Save();
    }

    public List<OrderData> GetOrderDatas()
    {
        List<OrderData> list = _oreTradeDatas.getValuesList();
        // Orders are sorted by UnlockLevel ascending, with Id breaking ties: (level 3, id 9) comes
        // before (level 3, id 12), which comes before (level 5, id 1).
        list.Sort((OrderData x, OrderData y) =>
        {
            int ret = x.UnlockLevel.CompareTo(y.UnlockLevel);
            if (ret == 0)
            {
                return x.Id.CompareTo(y.Id);
            }
            else
                return x.UnlockLevel.CompareTo(y.UnlockLevel);
        });
        return list;
    }

    public List<UnitTradeRewardIdConfig> GetAllOreRewards()
    {
        return _configRoot.UnitTradeRewardId.getValuesList();
    }

    public UnitTradeRewardIdConfig GetOreRewardId(int oreId)
    {
        return _configRoot.UnitTradeRewardId.objectValue(oreId);
    }

    public UserLevelModulusConfig GetUserLevelModulus(int userLevel)
    {
        return _configRoot.UserLevelModulus.objectValue(userLevel);
    }

    public override void SetCacheData(System.Object userData)
    {
        Dictionary<string, object> newData = userData.toDictionary();
        if (newData.isEmpty()) return;

        // With no stored user data the update is taken as a full snapshot and every order is
        // rebuilt.
        if (_userData.isEmpty())
        {
            _userData = newData;
            this.OnLoadUserData();
        }
        else
        {
            Dictionary<string, object> orders = newData.dictValueForKey<string, object>("main", null);
            Dictionary<string, object> storages = GetOrCreateMainData();
            if (!orders.isEmpty())
            {
                foreach (var pair in orders)
                {
                    string key = pair.Key;
                    Dictionary<string, object> chagedData = pair.Value.toDictionary();
                    var data = GetCacheData(key.toInt(0));
                    // Ids without an OrderData are skipped and post no SingleDataReload.
                    if (data == null)
                    {
                        continue;
                    }
                    data.ReloadData(chagedData);
                    // The merged order state is written back into the dictionary from
                    // GetOrCreateMainData, so SaveUserData sees it.
                    storages[key] = data.Data;
                    // 更新了数据就抛消息
                    NotificationCenter.Default.Post(OrderNotification.SingleDataReload, null, data);
                }
            }
            // The reward box is reloaded even when the update has no "rewardBox" key; null is
            // passed in that case.
            _rewardBoxData.ReloadData(newData.dictValueForKey<string, object>("rewardBox", null));
            _userData["rewardBox"] = _rewardBoxData.Data;
        }
        // Both the rebuild path and the merge path end here, saving and posting DataReload.
        this.SaveUserData();
        NotificationCenter.Default.Post(OrderNotification.DataReload);
    }

    /// <summary>
    /// The base reward counts are scaled by the user level modulus. For example, resourceGold 10
    /// with count 3 and ResourceGold 1.5 gives 10 * ceil(4.5) = 50. Other reward keys are not
    /// scaled. An "orderPoint" entry of RewardPoints * ceil(count * RewardPoint) is always
    /// appended.
    /// </summary>
    private List<ObjectKeyCount> GetSectionOrderIdRewards(int orderId, int sectionId, int userLevel, long count)
    {
        var cacheData = GetCacheData(orderId);
        var rewardConfig = GetOreRewardId(cacheData.OreId);
        UserLevelModulusConfig userLevelModulus = GetUserLevelModulus(userLevel);
        var rewards = ConfigHandler<RewardDataHandler>.Instance.GetRewardList(rewardConfig.RewardId);
        List<ObjectKeyCount> list = new List<ObjectKeyCount>();
        foreach (var reward in rewards)
        {
            long rewardNum = reward.Count;
            if (reward.Key == "resourceExp")
            {
                rewardNum *= Mathl.CeilToLong(count * userLevelModulus.ResourceExp);
            }
            else if (reward.Key == "resourceGold")
            {
                rewardNum *= Mathl.CeilToLong(count * userLevelModulus.ResourceGold);
            }
            var rewardData = new ObjectKeyCount(reward.Key, rewardNum);
            list.Add(rewardData);
        }
        long pointsNum = rewardConfig.RewardPoints * Mathl.CeilToLong(count * userLevelModulus.RewardPoint);
        var pointsData = new ObjectKeyCount("orderPoint", pointsNum);
        list.Add(pointsData);
        return list;
    }

    /// <summary>
    /// Returns ILLEGAL_TRADE_ID for a locked order, or the resource check's error, before anything
    /// is sent. NO_ERROR only means the request started; the outcome arrives through
    /// WebCompleteTradeHandler and CompleteTradeResult.
    /// </summary>
    public ServerErrorCode WebCompleteTrade(int oreId)
    {
        var cacheData = GetCacheData(oreId);
        bool isOpen = DataHandler<UnlockSystemDataHandler>.Instance.isSystemUnlocked("ore", oreId.toString());
        if (!isOpen)
        {
            return ServerErrorCode.ILLEGAL_TRADE_ID;
        }
        ServerErrorCode errorCode = ConfigHandler<ObjectDataHandler>.Instance.CheckEnough(cacheData.MultiplyRequest);
        if (errorCode != ServerErrorCode.NO_ERROR)
        {
            return errorCode;
        }
        var webRequest = WebSocketRequest.CreateRequest(WebSocketModuleOrder, WebSocketActionCompleteOrder, WebCompleteTradeHandler);
        webRequest.SetParams("oreId", oreId);
        // The batch size sent is the order's SelectCount, and MultiplyRequest above is what the
        // resource check uses.
        webRequest.SetParams("completeCount", cacheData.SelectCount);
        webRequest.RequestStart();
        return ServerErrorCode.NO_ERROR;
    }

    private void WebCompleteTradeHandler(HTTPRequest request, HTTPMessage response)
    {
        // Clearing happens before the error check, so a failed response leaves both lists empty.
        CompleteRewardIds.Clear();
        CompleteRareRewardIds.Clear();
        IsOriginRareBox = this.IsRareBox;
        if (response.ErrorCode == ServerErrorCode.NO_ERROR)
        {
            Dictionary<string, object> data = response.Data.toDictionary();
            Dictionary<string, object> changeObject = data.dictValueForKey("changeObject", null);
            ConfigHandler<ModuleManager>.Instance.SetObjects(changeObject);
            List<object> ids = data.listValueForKey("boxRewardId");
            foreach (var id in ids)
            {
                int rId = id.toInt();
                // Zero ids from the server are ignored.
                if (rId != 0)
                {
                    CompleteRewardIds.Add(rId);
                }
            }
            ids = data.listValueForKey("rareBoxRewardId");
            foreach (var id in ids)
            {
                int rId = id.toInt();
                if (rId != 0)
                {
                    CompleteRareRewardIds.Add(rId);
                }
            }
        }
        // Posted on success and on failure, with the request and response, so listeners must check
        // the error code.
        NotificationCenter.Default.Post(OrderNotification.CompleteTradeResult, request, response);
    }
}

/// <summary>
/// Event-name strings for order-section messages; these differ from the OrderNotification names
/// posted above.
/// </summary>
public class OrderSectionNotification
{
    public const string DataReload = "OrderSectionDataReload";
    public const string OrderSectionRefreshDataReload = "OrderSectionRefreshDataReload";
    public const string SingleDataReload = "OrderSectionSingleDataReload";
    public const string CompleteTradeResult = "CompleteOrderSectionResult";
    public const string RefreshTradeResult = "RefreshOrderSectionResult";
    public const string DeleteTradeResult = "DeleteOrderSectionResult";
    public const string SpeedUpCooldownResult = "OrderSectionSpeedUpCooldownResult";
    public const string SuperTradeEndResult = "SuperOrderSectionEndResult";
    public const string UnlockOrderSectionResult = "UnlockOrderSectionResult";
    public const string RefreshTradeGroupResult = "RefreshTradeGroupResult";
}
