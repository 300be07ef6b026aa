/*
 * Plays the client as a scripted player through one guide per test, from its trigger to its saved
 * end. Each test seeds one player with tables and unlocked systems, then runs the login commands
 * followed by taps and waits. The printed output is searched for dialog text, gesture targets and
 * the guide's stop line. Saved guides are checked on the run. For guides that move resources, a
 * fresh login reads the stored tables back.
 */
using System.Text.Json.Nodes;
using Xunit;

/// <summary>
/// The order, trade, train-order, alliance and daily guides, each tried as a player from its
/// trigger to its saved end; every other guide is seeded complete so that only the one tried runs.
/// </summary>
public class OrderTradeGuideTests
{
    /// <summary>
    /// Shared by all tests; Login is the command prefix that every Play call puts before its own
    /// commands.
    /// </summary>
    static readonly JsonObject Settings = GameRun.SeededPlayerSettings;
    static readonly string[] Login = GameRun.LoginCommands(10);

    /// <summary>
    /// Marks every guide complete except the one tried and any in alsoOpen. The result is wrapped
    /// as player 10001 with a seeded hashId. The caller's tables object is changed in place, since
    /// its guide key is set.
    /// </summary>
    static JsonObject Seed(int guideId, JsonObject tables, params int[] alsoOpen)
    {
        tables["guide"] = GameRun.GuidesComplete(alsoOpen.Append(guideId).ToArray());
        return new JsonObject { ["players"] = new JsonObject { ["10001"] = new JsonObject { ["user"] = new JsonObject { ["hashId"] = "SEED0001" }, ["tables"] = tables } } };
    }

    /// <summary>
    /// Ore 1 is always unlocked; each named system is added as true.
    /// </summary>
    static JsonObject Unlocked(params string[] systems)
    {
        var unlocked = new JsonObject { ["ore"] = new JsonObject { ["1"] = true } };
        foreach (var system in systems)
        {
            unlocked[system] = true;
        }
        return unlocked;
    }

    /// <summary>
    /// Every call logs in again first, so a second Play in one test acts as the next start of the
    /// game.
    /// </summary>
    static string Play(GameRun run, params string[] commands)
    {
        return run.Play(Login.Concat(commands).ToArray());
    }

    [Fact]
    public void DailyRewardGuideThenDailyBonusOnTheNextStart()
    {
        using var run = new GameRun(Settings, Seed(28, new JsonObject { ["unlockSystem"] = Unlocked("dailyReward") }, 401));

        // The second print must not show the trade page, since tapping the trade tab while guide
        // 28 runs does not leave the guide.
        var output = Play(run, "tap mantoTabBtn", "wait 2", "print", "tap GuideNodeLayer/background", "tap tradeTabBtn", "wait 1", "print", "tap dailyRewardBtn", "wait 4");

        Assert.Contains("dialogText \"Your daily bonus is ready!", output);
        Assert.Contains("gesture -> points at EducationNode/dailyRewardBtn", output);
        Assert.DoesNotContain("[page=trade]", output);
        Assert.Contains("StopGuideData 28", output);
        run.AssertGuideSaved(28);

        // On this second start, guide 28 is saved, so its dialog does not return and guide 401,
        // left open by Seed, runs instead.
        var again = Play(run, "print", "tap dailyRewardBtn", "wait 4");
        Assert.DoesNotContain("Your daily bonus is ready!", again);
        Assert.Contains("dialogText \"A new daily bonus is waiting", again);
        Assert.Contains("StopGuideData 401", again);
        run.AssertGuideSaved(401);
    }

    [Fact]
    public void DailyGuidesWaitForTheirConditions()
    {
        using var run = new GameRun(Settings, Seed(28, new JsonObject { ["unlockSystem"] = Unlocked("dailyReward", "tradeTab") }, 401));

        // Guide 28 is not complete, so the daily bonus waits; on the trade page the daily reward waits too.
        var output = Play(run, "tap tradeTabBtn", "wait 2", "print");

        Assert.Contains("[page=trade]", output);
        Assert.DoesNotContain("GuideNodeLayer", output);
    }

    [Fact]
    public void AllianceGuideLeadsToTheMatesPage()
    {
        using var run = new GameRun(Settings, Seed(403, new JsonObject { ["unlockSystem"] = Unlocked("matesTab", "alliance") }));

        // Two background taps step through the dialog. The train orders button then opens its
        // window, after which guide 403 stops.
        var output = Play(run, "print", "tap matesTabBtn", "wait 2", "print", "tap GuideNodeLayer/background", "wait 2", "tap GuideNodeLayer/background", "wait 2",
            "tap trainOrdersBtn", "wait 1", "print");

        Assert.Contains("gesture -> points at EducationNode/matesTabBtn", output);
        Assert.Contains("dialogText \"Alliances are open now!", output);
        Assert.Contains("StopGuideData 403", output);
        Assert.Contains("TrainOrdersWindow TrainOrdersWindow", output);
        run.AssertGuideSaved(403);
    }

    [Fact]
    public void AllianceGuideNeedsTheAllianceOpen()
    {
        using var run = new GameRun(Settings, Seed(403, new JsonObject { ["unlockSystem"] = Unlocked("matesTab") }));

        // Same guide as above with the alliance not unlocked; the mates page opens but no guide
        // appears.
        var output = Play(run, "tap matesTabBtn", "wait 2", "print");

        Assert.Contains("[page=mates]", output);
        Assert.DoesNotContain("GuideNodeLayer", output);
    }

    [Fact]
    public void TradeUnlockGuideDeliversThreeOrders()
    {
        var tables = new JsonObject { ["unlockSystem"] = Unlocked("tradeTab"), ["object"] = new JsonObject { ["main"] = new JsonObject { ["ore1"] = 100 } } };
        using var run = new GameRun(Settings, Seed(400, tables));

        // After the order is tapped, the confirm button is tapped three times, and the fuse button
        // ends the guide.
        var output = Play(run, "print", "wait 2", "tap tradeTabBtn", "wait 2", "print", "tap order", "wait 2", "tap GuideNodeLayer/background",
            "tap confirmButton", "wait 2", "print", "tap confirmButton", "wait 2", "tap confirmButton", "waitfor npcDialogBoxNode", "wait 2", "tap GuideNodeLayer/background",
            "wait 2", "print", "tap fuseButton", "wait 2");

        Assert.Contains("gesture -> points at EducationNode/tradeTabBtn", output);
        Assert.Contains("dialogText \"You have dug plenty of ore.", output);
        Assert.Contains("gesture -> points at EducationNode/groundNode/tradeGroundNode/tradeOrderNode/order", output);
        Assert.Contains("gesture -> points at EducationNode/tradeNode/list/OrderCellNode/confirmButton", output);
        Assert.Contains("gesture -> points at EducationNode/groundNode/tradeGroundNode/fuseNode/fuseButton", output);
        Assert.Contains("StopGuideData 400", output);
        run.AssertGuideSaved(400);
        var stored = run.Login(10001)["tables"];
        // Ore fell from the seeded 100 to 70 and resource 1 rose to 30 over the guide's
        // deliveries.
        Assert.Equal(70, (int)stored["object"]["main"]["ore1"]);
        Assert.Equal(30, (int)stored["resource"]["main"]["1"]);

        // A third start goes straight to the main scene with no guide layer, as guide 400 is
        // saved.
        var again = Play(run, "wait 2", "print");
        Assert.Contains("Scene loaded: MainScene", again);
        Assert.DoesNotContain("GuideNodeLayer", again);
    }

    [Theory]
    [InlineData(10, false, false)]
    [InlineData(10, true, true)]
    [InlineData(50, false, true)]
    public void TradeUnlockNeedsOreOrALaterMine(int ore, bool mine3, bool starts)
    {
        // With 10 ore and no mine 3, the guide must not start. With mine 3 at status 2 it starts
        // on 10 ore, and 50 ore alone also starts it.
        var tables = new JsonObject { ["unlockSystem"] = Unlocked("tradeTab"), ["object"] = new JsonObject { ["main"] = new JsonObject { ["ore1"] = ore } } };
        if (mine3)
        {
            tables["manto"] = new JsonObject { ["main"] = new JsonObject { ["3"] = new JsonObject { ["id"] = 3, ["status"] = 2 } } };
        }
        using var run = new GameRun(Settings, Seed(400, tables));

        var output = Play(run, "wait 1", "print");

        Assert.Equal(starts, output.Contains("gesture -> points at EducationNode/tradeTabBtn"));
    }

    [Fact]
    public void MultigroupGuideStartsWhenAPopupClosesOnTheOrders()
    {
        var tables = new JsonObject { ["unlockSystem"] = Unlocked("tradeTab", "multigroupOrder"), ["object"] = new JsonObject { ["main"] = new JsonObject { ["ore1"] = 5 } } };
        using var run = new GameRun(Settings, Seed(104, tables));

        var output = Play(run, "tap tradeTabBtn", "wait 1", "tap confirmButton", "print", "tap SimpleAlertWindow/okBtn", "wait 3", "print",
            "tap GuideNodeLayer/background", "tap btn3", "wait 2", "print", "tap GuideNodeLayer/background", "wait 2");

        // Only the output before the alert's ok tap is checked, so the guide must not start while
        // the popup is still open.
        Assert.DoesNotContain("GuideNodeLayer", output.Substring(0, output.IndexOf("tapped SimpleAlertWindow")));
        Assert.Contains("gesture -> points at EducationNode/tradeNode/list/OrderCellNode/selectedNode/btn3", output);
        Assert.Contains("requestLabel \"Copper ore x100\"", output);
        // The mask over the orders goes with the step that showed it.
        Assert.DoesNotContain("GGraph guideMask", output.Substring(output.IndexOf("selectedNode/btn3/title")));
        Assert.Contains("StopGuideData 104", output);
        run.AssertGuideSaved(104);
    }

    [Fact]
    public void TrainOrdersGuideShowsAnOrdersContributions()
    {
        var order = new JsonObject { ["id"] = 1, ["key"] = "ore1", ["count"] = 500, ["contributions"] = new JsonObject { ["Ann"] = 120, ["Bob"] = 30 } };
        var tables = new JsonObject { ["unlockSystem"] = Unlocked("matesTab"), ["trainOrder"] = new JsonObject { ["endTime"] = 4102444800, ["main"] = new JsonObject { ["1"] = order } } };
        using var run = new GameRun(Settings, Seed(404, tables));

        var output = Play(run, "tap matesTabBtn", "wait 1", "tap trainOrdersBtn", "wait 2", "print", "tap GuideNodeLayer/background", "wait 2",
            "tap GuideNodeLayer/background", "wait 2", "tap GuideNodeLayer/background", "wait 2", "print", "tap viewBtn", "wait 2", "print", "tap closeButton", "wait 2");

        Assert.Contains("dialogText \"This is your alliance's train.", output);
        // The progress label sums the two contributions, 120 + 30 = 150, against the order's count
        // of 500.
        Assert.Contains("progressLabel \"150/500\"", output);
        Assert.Contains("gesture -> points at TrainOrdersWindow/TrainOrdersNode/contentNode/trainOrderList/TrainOrdersCellNode/viewBtn", output);
        Assert.Contains("contributionsLabel \"Ann: 120", output);
        Assert.Contains("gesture -> points at ContributionsWindow/ContributionsNode/closeButton", output);
        Assert.Contains("StopGuideData 404", output);
        run.AssertGuideSaved(404);
    }

    [Fact]
    public void TrainOrdersClockCountsDownWhileOpen()
    {
        // The end time is three hours from now, so both readings fall in the 02 hour.
        var train = new JsonObject { ["endTime"] = DateTimeOffset.UtcNow.ToUnixTimeSeconds() + 3 * 3600, ["main"] = new JsonObject() };
        var tables = new JsonObject { ["unlockSystem"] = Unlocked("matesTab"), ["trainOrder"] = train, ["guide"] = GameRun.GuidesComplete() };
        using var run = new GameRun(Settings, GameRun.Seed(tables));

        var output = Play(run, "tap matesTabBtn", "wait 1", "tap trainOrdersBtn", "wait 1", "print", "wait 12", "print");

        // Both clocks are matched as fixed-width hh:mm:ss strings, so an ordinal comparison orders
        // them by time. The later print, twelve seconds on, must read less.
        var clocks = System.Text.RegularExpressions.Regex.Matches(output, "timeLabel \"(02:\\d\\d:\\d\\d)\"");
        Assert.Equal(2, clocks.Count);
        Assert.True(string.CompareOrdinal(clocks[1].Groups[1].Value, clocks[0].Groups[1].Value) < 0);
    }

    /// <summary>
    /// The guide's trade, then one more: guide 406 starts only when that trade's place goes to a new super trade, not
    /// for the ended one.
    /// </summary>
    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void ExchangeGuideThenSuperTradeGuideOnlyForANewSuperTrade(bool appears)
    {
        var trades = new JsonObject
        {
            ["1"] = new JsonObject { ["id"] = 1, ["requestKey"] = "ore1", ["requestCount"] = 10, ["rewardKey"] = "resourceGold", ["rewardCount"] = 100 },
            ["2"] = new JsonObject { ["id"] = 2, ["requestKey"] = "ore1", ["requestCount"] = 20, ["rewardKey"] = "resourceGold", ["rewardCount"] = 500, ["superTradeEndTime"] = 1 },
        };
        var tables = new JsonObject { ["unlockSystem"] = Unlocked("tradeTab", "exchange"), ["object"] = new JsonObject { ["main"] = new JsonObject { ["ore1"] = 100 } }, ["trade"] = new JsonObject { ["main"] = trades } };
        var seed = Seed(405, tables, 406);
        // The seeded next trades fill the place of a finished trade. Only the appears case holds a
        // new trade with a super trade end time. The other case leaves the list empty.
        seed["players"]["10001"]["nextTrades"] = appears ? new JsonArray(
            new JsonObject { ["requestKey"] = "ore1", ["requestCount"] = 15, ["rewardKey"] = "resourceGold", ["rewardCount"] = 250 },
            new JsonObject { ["requestKey"] = "ore1", ["requestCount"] = 30, ["rewardKey"] = "resourceGold", ["rewardCount"] = 900, ["superTradeEndTime"] = 2000000000 }) : new JsonArray();
        using var run = new GameRun(Settings, seed);

        var output = Play(run, "tap tradeTabBtn", "wait 2", "print", "tap GuideNodeLayer/background", "wait 2", "tap GuideNodeLayer/background", "wait 2",
            "print", "tap exchangeTab", "wait 2", "tap GuideNodeLayer/background", "print", "tap confirmButton", "wait 2",
            "tap confirmButton", "waitfor npcDialogBoxNode 8", "wait 2", "print", "tap GuideNodeLayer/background", "wait 2", "tap confirmButton", "wait 4");

        Assert.Contains("dialogText \"The exchange is open!", output);
        Assert.Contains("gesture -> points at EducationNode/subTopBar/tradeBar/exchangeTab", output);
        Assert.Contains("gesture -> points at EducationNode/tradeNode/list/TradeCellNode/confirmButton", output);
        Assert.Contains("StopGuideData 405", output);
        run.AssertGuideSaved(405);
        Assert.Equal(appears, output.Contains("dialogText \"A super trade has appeared!"));
        Assert.Equal(appears, output.Contains("StopGuideData 406"));
        if (appears)
        {
            run.AssertGuideSaved(406);
        }
        var stored = run.Login(10001)["tables"];
        // In the appears case, ore 100 minus 45 is 55, which equals 10 + 15 + 30. Gold 1250 equals
        // 100 + 250 + 900, the counts of trade 1 and both next trades. The other case ends at 70
        // ore and 300 gold.
        Assert.Equal(appears ? 45 : 70, (int)stored["object"]["main"]["ore1"]);
        Assert.Equal(appears ? 1250 : 300, (int)stored["resource"]["main"]["1"]);
    }

    [Fact]
    public void DailyQuestsGuideOpensTheQuestsFromTheEntryBox()
    {
        var quests = new JsonObject { ["1"] = new JsonObject { ["id"] = 1, ["key"] = "completeOrder", ["count"] = 5, ["progress"] = 2 } };
        using var run = new GameRun(Settings, Seed(407, new JsonObject { ["unlockSystem"] = Unlocked("dailyQuestsEntry"), ["dailyQuests"] = new JsonObject { ["main"] = quests } }));

        // The entry box opens the daily quests window, and its close button ends guide 407.
        var output = Play(run, "print", "tap dailyQuestsEntry", "wait 2", "print", "tap GuideNodeLayer/background", "wait 2", "print", "tap closeButton", "wait 4");

        Assert.Contains("gesture -> points at EducationNode/entryComboxBox/entryListNode/dailyQuestsEntry", output);
        Assert.Contains("questsLabel \"Deliver orders: 2/5", output);
        Assert.Contains("gesture -> points at DailyQuestsWindow/DailyQuestsNode/closeButton", output);
        Assert.Contains("StopGuideData 407", output);
        run.AssertGuideSaved(407);
    }

    [Fact]
    public void ChestGuideOpensTheFullOrderChest()
    {
        // The chest is seeded full, with 30 points against a cost of 30, so it can be opened
        // during the guide.
        var tables = new JsonObject { ["unlockSystem"] = Unlocked("tradeTab"), ["order"] = new JsonObject { ["rewardBox"] = new JsonObject { ["point"] = 30, ["costPoints"] = 30, ["rewardId"] = 201 } } };
        using var run = new GameRun(Settings, Seed(408, tables));

        var output = Play(run, "tap tradeTabBtn", "wait 1", "tap orderChestBtn", "wait 2", "print", "tap GuideNodeLayer/background", "wait 2", "print",
            "tap openPackageBtn", "waitfor OrdersChestRewardWindow", "wait 2", "print", "tap closeButton", "wait 4");

        Assert.Contains("dialogText \"Your orders filled the chest", output);
        Assert.Contains("gesture -> points at OrderChestWindow/OpenPackageNode/openPackageBtn", output);
        Assert.Contains("rewardLabel \"Gold x1000", output);
        Assert.Contains("gesture -> points at OrdersChestRewardWindow/OrdersChestRewardNode/contentNode/closeButton", output);
        Assert.Contains("StopGuideData 408", output);
        run.AssertGuideSaved(408);
        var stored = run.Login(10001)["tables"];
        Assert.Equal(1000, (int)stored["resource"]["main"]["1"]);
        // Opening the chest spent all 30 points and paid the 1000 gold shown in the reward label.
        Assert.Equal(0, (int)stored["order"]["rewardBox"]["point"]);
    }
}
