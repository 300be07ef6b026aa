using System.Text.Json.Nodes;
using GameHTTP;
using GameLib.NotificationCenter;
using UnityEngine;
using Xunit;

public class OrderGiftPackTests
{
    static HTTPMessage WaitFor(string notification, Func<ServerErrorCode> send)
    {
        HTTPMessage answer = null;
        NotificationCenter.Default.Register(notification, "test", msg => answer = (HTTPMessage)msg.UserInfo);
        Assert.Equal(ServerErrorCode.NO_ERROR, send());
        Player.RunUntil(() => answer != null);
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
            ["order"] = new JsonObject { ["main"] = new JsonObject { ["1"] = new JsonObject { ["id"] = 1, ["mark"] = "server" } } },
        };
        using var run = new GameRun(null, GameRun.Seed(tables));
        run.LoginHere(10001);
        var orders = DataHandler<OrderDataHandler>.Instance;

        Assert.Equal("server", orders.GetCacheData(1).Data.stringValue("mark"));
        Assert.NotNull(orders.GetCacheData(3));
        Assert.Equal(ServerErrorCode.ILLEGAL_TRADE_ID, orders.WebCompleteTrade(3));
        Assert.Equal(ServerErrorCode.OBJECT_NOT_ENOUGH, orders.WebCompleteTrade(2));
        var answer = WaitFor(OrderNotification.CompleteTradeResult, () => orders.WebCompleteTrade(1));
        Assert.Equal(ServerErrorCode.NO_ERROR, answer.ErrorCode);
        var stored = run.Login(10001)["tables"];
        Assert.Equal(20, (int)stored["object"]["main"]["ore1"]);
        Assert.Equal(10, (int)stored["resource"]["main"]["1"]);
        Assert.Equal(2, (int)stored["resource"]["main"]["3"]);
        Assert.Equal(1, (int)stored["order"]["rewardBox"]["point"]);
        Assert.Equal(1, orders.PointsCount);
    }

    [Fact]
    public void PacksHonourTheirLimitAndTheShortfall()
    {
        var tables = new JsonObject
        {
            ["object"] = new JsonObject { ["main"] = new JsonObject { ["diamond"] = 500 } },
            ["giftPack"] = new JsonObject { ["main"] = new JsonObject { ["3001"] = new JsonObject { ["id"] = 3001, ["buyCount"] = 1 } } },
        };
        using var run = new GameRun(null, GameRun.Seed(tables));
        run.LoginHere(10001);
        var packs = DataHandler<GiftPackDataHandler>.Instance;

        Assert.Equal(ServerErrorCode.GIFT_PACK_BUY_LIMIT, packs.WebCheckCanBuyPack(3001));
        Assert.Equal(1002, packs.GetNeedGoldPack(3000).Id);
        Assert.Equal(1003, packs.GetNeedGoldPack(50000).Id);
        Assert.Equal(3, packs.GetPackByType("gold").Count);
        var answer = WaitFor("BuyPackResult", () => packs.WebBuyPack(1001));
        Assert.Equal(ServerErrorCode.NO_ERROR, answer.ErrorCode);
        var stored = run.Login(10001)["tables"];
        Assert.Equal(400, (int)stored["object"]["main"]["diamond"]);
        Assert.Equal(1000, (int)stored["resource"]["main"]["1"]);
        Assert.Equal(1, (int)stored["giftPack"]["main"]["1001"]["buyCount"]);
        Assert.Equal(1, packs.GetCacheData(1001).BuyCount);
    }
}
