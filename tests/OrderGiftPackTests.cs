/*
 * Drives the order and gift pack data handlers of one player against a seeded local game run. Each
 * test seeds tables, logs player 10001 in here and checks the codes the handlers return at once.
 * It then sends one request, waits for its result notification and logs in again to read the
 * tables the server stored. Cache entries that the config lacks are dropped. Tables seeded without
 * entries get their first ones.
 */
using System.Text.Json.Nodes;
using GameHTTP;
using GameLib.NotificationCenter;
using UnityEngine;
using Xunit;

public class OrderGiftPackTests
{
    /// <summary>
    /// Registers for the notification under the owner "test" and asserts that the send itself
    /// returns NO_ERROR. It then steps the player until the result's UserInfo arrives and returns
    /// it. Because the result of RunUntil is ignored, the answer can be null if it never comes.
    /// </summary>
    static HTTPMessage WaitFor(string notification, Func<ServerErrorCode> send)
    {
        HTTPMessage answer = null;
        NotificationCenter.Default.Register(notification, "test", msg => answer = (HTTPMessage)msg.UserInfo);
        Assert.Equal(ServerErrorCode.NO_ERROR, send());
        Player.RunUntil(() => answer != null);
        // The handler is removed so that a later wait on the same notification does not also fire
        // this one.
        NotificationCenter.Default.RemoveRegister(notification, "test", null);
        return answer;
    }

    [Fact]
    public void TradeIsCheckedHereThenCompletedOnTheServer()
    {
        var tables = new JsonObject
        {
            ["unlockSystem"] = new JsonObject { ["ore"] = new JsonObject { ["1"] = true, ["2"] = true } },
            ["object"] = new JsonObject { ["main"] = new JsonObject { ["ore1"] = 30 } },
            ["order"] = new JsonObject { ["main"] = new JsonObject { ["1"] = new JsonObject { ["id"] = 1, ["mark"] = "server" }, ["99"] = new JsonObject { ["id"] = 99 } } },
        };
        using var run = new GameRun(null, GameRun.Seed(tables));
        run.LoginHere(10001);
        var orders = DataHandler<OrderDataHandler>.Instance;

        // Order 1 keeps the seeded mark, and order 3 exists though it was not seeded. Order 3
        // fails locally as an illegal trade, and order 2 as short of objects, both before any
        // request is sent.
        Assert.Equal("server", orders.GetCacheData(1).Data.stringValue("mark"));
        Assert.NotNull(orders.GetCacheData(3));
        Assert.Equal(ServerErrorCode.ILLEGAL_TRADE_ID, orders.WebCompleteTrade(3));
        Assert.Equal(ServerErrorCode.OBJECT_NOT_ENOUGH, orders.WebCompleteTrade(2));
        var answer = WaitFor(OrderNotification.CompleteTradeResult, () => orders.WebCompleteTrade(1));
        Assert.Equal(ServerErrorCode.NO_ERROR, answer.ErrorCode);
        // A fresh login reads what the server saved after trade 1. Ore fell from the seeded 30 to
        // 20, resources 1 and 3 were granted, and the reward box holds one point, which the
        // handler's PointsCount matches.
        var stored = run.Login(10001)["tables"];
        Assert.Equal(20, (int)stored["object"]["main"]["ore1"]);
        Assert.Equal(10, (int)stored["resource"]["main"]["1"]);
        Assert.Equal(2, (int)stored["resource"]["main"]["3"]);
        Assert.Equal(1, (int)stored["order"]["rewardBox"]["point"]);
        Assert.Equal(1, orders.PointsCount);

        // An order that the config lacks is left out, at login as in an answer.
        Assert.Null(orders.GetCacheData(99));
        orders.SetCacheData(Main("99", new Dictionary<string, object> { ["id"] = 99 }));
        Assert.Null(orders.GetCacheData(99));
    }

    /// <summary>
    /// Wraps one entry as a table answer with the shape {"main": {id: entry}}, as passed to
    /// SetCacheData.
    /// </summary>
    static Dictionary<string, object> Main(string id, Dictionary<string, object> entry)
    {
        return new Dictionary<string, object> { ["main"] = new Dictionary<string, object> { [id] = entry } };
    }

    [Fact]
    public void PacksHonourTheirLimitAndTheShortfall()
    {
        var tables = new JsonObject
        {
            ["object"] = new JsonObject { ["main"] = new JsonObject { ["diamond"] = 500 } },
            ["giftPack"] = new JsonObject { ["main"] = new JsonObject { ["3001"] = new JsonObject { ["id"] = 3001, ["buyCount"] = 1, ["refreshTime"] = 100 },
                ["3002"] = new JsonObject { ["id"] = 3002, ["refreshTime"] = 200 } } },
            ["unlockSystem"] = new JsonObject { ["giftPack"] = new JsonObject { ["3001"] = true } },
        };
        using var run = new GameRun(null, GameRun.Seed(tables));
        run.LoginHere(10001);
        var packs = DataHandler<GiftPackDataHandler>.Instance;

        // Pack 3001 was seeded with one purchase and is refused at its limit. For a shortfall of
        // 3000, pack 1002 is chosen. A shortfall of 50000 gets pack 1003.
        Assert.Equal(ServerErrorCode.GIFT_PACK_BUY_LIMIT, packs.WebCheckCanBuyPack(3001));
        Assert.Equal(1002, packs.GetNeedGoldPack(3000).Id);
        Assert.Equal(1003, packs.GetNeedGoldPack(50000).Id);
        Assert.Equal(3, packs.GetPackByType("gold").Count);
        var answer = WaitFor("BuyPackResult", () => packs.WebBuyPack(1001));
        Assert.Equal(ServerErrorCode.NO_ERROR, answer.ErrorCode);
        var stored = run.Login(10001)["tables"];
        // Buying pack 1001 took diamonds from 500 to 400 and gave 1000 of resource 1. The purchase
        // count is saved both on the server and in the cache.
        Assert.Equal(400, (int)stored["object"]["main"]["diamond"]);
        Assert.Equal(1000, (int)stored["resource"]["main"]["1"]);
        Assert.Equal(1, (int)stored["giftPack"]["main"]["1001"]["buyCount"]);
        Assert.Equal(1, packs.GetCacheData(1001).BuyCount);

        // The periodic type has a pack left to show; a type without packs has none.
        Assert.True(packs.CheckHasPack("cowboyPackage"));
        Assert.False(packs.CheckHasPack("none"));
        // Each pack keeps its own refresh mark, so two packs of one type refresh once, not at every tick.
        packs.CheckPackRefreshTime();
        int refreshed = 0;
        NotificationCenter.Default.Register("RefreshPackResult", "test", msg => refreshed++);
        packs.CheckPackRefreshTime();
        NotificationCenter.Default.RemoveRegister("RefreshPackResult", "test", null);
        Assert.Equal(0, refreshed);
        // A pack that the config lacks is left out.
        packs.SetCacheData(Main("9999", new Dictionary<string, object> { ["id"] = 9999, ["buyCount"] = 1 }));
        Assert.Null(packs.GetCacheData(9999));
    }

    [Fact]
    public void TablesWithoutEntriesTakeTheirFirstOnes()
    {
        var tables = new JsonObject
        {
            ["object"] = new JsonObject { ["main"] = new JsonObject { ["diamond"] = 500 } },
            ["order"] = new JsonObject { ["rewardBox"] = new JsonObject { ["point"] = 1 } },
        };
        // The second argument to Seed sets up the player at 1000, and the seeded order table has
        // only a reward box, so the orders come from the config's first entries.
        using var run = new GameRun(null, GameRun.Seed(tables, 1000));
        run.LoginHere(10001);
        var orders = DataHandler<OrderDataHandler>.Instance;
        var packs = DataHandler<GiftPackDataHandler>.Instance;

        // No batch group covers level 1000: an order goes in one batch.
        Assert.Equal(1, orders.GetCacheData(1).SelectCount);
        // The order is changed only in the cache. The stored mark checked below shows that the
        // server holds it after the pack purchase.
        orders.SetCacheData(Main("1", new Dictionary<string, object> { ["id"] = 1, ["mark"] = "answer" }));
        var answer = WaitFor("BuyPackResult", () => packs.WebBuyPack(1001));
        Assert.Equal(ServerErrorCode.NO_ERROR, answer.ErrorCode);
        Assert.Equal(1, packs.GetCacheData(1001).BuyCount);
        var stored = run.Login(10001)["tables"];
        Assert.Equal("answer", (string)stored["order"]["main"]["1"]["mark"]);
        Assert.Equal(1, (int)stored["giftPack"]["main"]["1001"]["buyCount"]);
    }
}
