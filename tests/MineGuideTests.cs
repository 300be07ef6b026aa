/*
 * Scenario tests for the mine (manto) guides. Each test seeds server tables through the small
 * builders below, plays the login steps plus its own steps, and then checks the output: the line
 * carrying the guide id, the gesture targets and the guide's end. It also checks the tables a
 * fresh login returns. Done marks prerequisite guides, and always also the Later list, as
 * finished. Foremen, Active and Diamonds shape the foreman, manto and object tables. OnlyOpen
 * seeds from JSON text and takes its guide table from GuidesComplete.
 */
using System.Text.Json.Nodes;
using System.Text.RegularExpressions;
using Xunit;

public class MineGuideTests
{
    /// <summary>
    /// One settings instance, shared by every run in this class.
    /// </summary>
    static readonly JsonObject Settings = GameRun.SeededPlayerSettings;
    static readonly string[] Login = GameRun.LoginCommands(8);

    // The later mine guides stay out of the way of the older ones tried here.
    static readonly int[] Later = { 304, 305, 306, 307, 308, 309, 620 };

    /// <summary>
    /// Builds a guide table in which each given id and each id in Later is complete, counted once
    /// and uploaded. A repeated id only overwrites its own key. For example, Done(300) gives eight
    /// records: 300 plus the seven ids in Later.
    /// </summary>
    static JsonObject Done(params int[] ids)
    {
        var guides = new JsonObject();
        foreach (var id in ids.Concat(Later))
        {
            guides[id.ToString()] = new JsonObject { ["id"] = id, ["complete"] = true, ["completeCount"] = 1, ["triggerCount"] = 1, ["isUpload"] = true };
        }
        return guides;
    }

    /// <summary>
    /// Foreman i+1 is placed on mantoIds[i] with grade i+1. For example, Foremen(1, 2) puts foreman
    /// 1 on mine 1 at grade 1 and foreman 2 on mine 2 at grade 2. The assign tests seed 0 for a
    /// foreman they expect to end up on a mine.
    /// </summary>
    static JsonObject Foremen(params int[] mantoIds)
    {
        var main = new JsonObject();
        for (int i = 0; i < mantoIds.Length; i++)
        {
            main[(i + 1).ToString()] = new JsonObject { ["id"] = i + 1, ["mantoId"] = mantoIds[i], ["grade"] = i + 1 };
        }
        return new JsonObject { ["main"] = main };
    }

    /// <summary>
    /// Gives each listed mine status 2. That is the value the unlock tests read back after a mine
    /// reaches its activate state.
    /// </summary>
    static JsonObject Active(params int[] ids)
    {
        var main = new JsonObject();
        foreach (var id in ids)
        {
            main[id.ToString()] = new JsonObject { ["id"] = id, ["status"] = 2 };
        }
        return new JsonObject { ["main"] = main };
    }

    static JsonObject Diamonds(int count)
    {
        return new JsonObject { ["main"] = new JsonObject { ["diamond"] = count } };
    }

    /// <summary>
    /// Adds the login steps in front and a trailing 3-second wait after the commands, which gives
    /// the last step time before output and tables are read.
    /// </summary>
    static string Play(GameRun run, params string[] commands)
    {
        return run.Play(Login.Concat(commands).Concat(new[] { "wait 3" }).ToArray());
    }

    [Fact]
    public void UnlockMantoGuideLeadsThroughUnlockAndTnt()
    {
        // 150 diamonds; after the unlock and the activation, 50 are left, so this path spends 100.
        using var run = new GameRun(Settings, GameRun.Seed(new JsonObject { ["object"] = Diamonds(150) }));

        // manto2's unlockedNode is tapped twice: the first print shows it unlocked and the second
        // shows it active.
        var output = Play(run, "tap background", "wait 2", "tap manto1", "print", "tap manto2/unlockedNode", "wait 2", "print",
            "tap manto2/unlockedNode", "wait 2", "print");

        Assert.Contains("触发引导id 300", output);
        Assert.Contains("points at EducationNode/mantoNode/list/manto2/unlockedNode", output);
        Assert.Contains("tapped GuideNodeLayer/background", output);
        Assert.Contains("manto2 [status=unlocked]", output);
        Assert.Contains("manto2 [status=activate]", output);
        run.AssertGuideEnded(300, output);
        var tables = run.Login(10001)["tables"];
        Assert.Equal(2, (int)tables["manto"]["main"]["2"]["status"]);
        Assert.Equal(50, (int)tables["object"]["main"]["diamond"]);

        // A second start on the same run does not log guide 300 again.
        var again = Play(run, "tap mantoTabBtn", "wait 1");
        Assert.Contains("Scene loaded: MainScene", again);
        Assert.DoesNotContain("触发引导id 300", again);
    }

    [Fact]
    public void UnlockMantoGuideWaitsForCostAndLevel()
    {
        // 99 diamonds is one short of the 100 the previous test spends, and guide 300 does not
        // start.
        using var poor = new GameRun(Settings, GameRun.Seed(new JsonObject { ["object"] = Diamonds(99) }));
        var poorOutput = Play(poor, "tap mantoTabBtn", "wait 1");
        Assert.Contains("Scene loaded: MainScene", poorOutput);
        Assert.DoesNotContain("触发引导id 300", poorOutput);

        // Plenty of diamonds and mine 2 already active, but Seed gets no level here, unlike the
        // runs below that pass 3. No guide starts, and manto3 stays locked.
        var tables = new JsonObject { ["object"] = Diamonds(500), ["manto"] = Active(2), ["guide"] = Done(7, 302) };
        using var young = new GameRun(Settings, GameRun.Seed(tables));
        var output = Play(young, "tap mantoTabBtn", "wait 1", "print");
        Assert.DoesNotContain("触发引导", output);
        Assert.Contains("manto3 [status=locked]", output);
    }

    [Fact]
    public void HireForemanGuideAssignsAFreeForeman()
    {
        // Guide 300 is done and both foremen have mantoId 0. The gesture goes to foreman2's assign
        // button, and foreman 2 ends on mine 1.
        var tables = new JsonObject { ["guide"] = Done(300), ["manto"] = Active(2), ["foreman"] = Foremen(0, 0) };
        using var run = new GameRun(Settings, GameRun.Seed(tables));

        var output = Play(run, "tap background", "wait 2", "tap manto1/foremanAddButton", "wait 1", "tap foreman1/assignButton", "print",
            "tap foreman2/assignButton", "wait 1", "print", "tap improveBtn", "wait 3", "tap background", "wait 3", "print",
            "tap background", "wait 2", "tap closeButton", "wait 2", "print", "tap closeButton", "wait 2");

        Assert.Contains("触发引导id 7", output);
        Assert.Contains("points at ForemanWindow/ForemanNode/activeList/foreman2/foremanButtons/assignButton", output);
        Assert.Contains("points at ForemanWindow/ForemanNode/currentNode/currentButtons/improveBtn", output);
        // Partway through, the window is expected to show the maskSkills guide status.
        Assert.Contains("[guideStatus=maskSkills]", output);
        Assert.Contains("points at ForemanWindow/ForemanNode/closeButton", output);
        run.AssertGuideEnded(7, output);
        Assert.Equal(1, (int)run.Login(10001)["tables"]["foreman"]["main"]["2"]["mantoId"]);
    }

    [Fact]
    public void HireForemanGuideNeedsTheUnlockGuideDone()
    {
        // A free foreman and active mine 2 are not enough: with 300 missing from the finished
        // list, no guide starts.
        var tables = new JsonObject { ["manto"] = Active(2), ["foreman"] = Foremen(0), ["guide"] = Done(301, 302) };
        using var run = new GameRun(Settings, GameRun.Seed(tables));

        var output = Play(run, "tap mantoTabBtn", "wait 1");

        Assert.Contains("Scene loaded: MainScene", output);
        Assert.DoesNotContain("触发引导", output);
    }

    [Fact]
    public void RemindToSetForemanGuideHiresAndAssigns()
    {
        // No foreman table is seeded, so the guide has to hire through hireButton and okBtn before
        // assigning. Foreman 1 ends on mine 1.
        using var run = new GameRun(Settings, GameRun.Seed(new JsonObject { ["guide"] = Done(300, 7), ["manto"] = Active(2) }));

        var output = Play(run, "tap mantoTabBtn", "wait 1", "tap background", "wait 1", "tap manto1/foremanAddButton", "wait 1",
            "tap hireButton", "wait 1", "print", "tap okBtn", "wait 1", "print", "tap assignButton", "wait 1", "tap closeButton", "wait 2");

        Assert.Contains("触发引导id 301", output);
        Assert.Contains("points at GetForemanWindow/GetForemanNode/okBtn", output);
        Assert.Contains("points at ForemanWindow/ForemanNode/activeList/foreman1/foremanButtons/assignButton", output);
        run.AssertGuideEnded(301, output);
        Assert.Equal(1, (int)run.Login(10001)["tables"]["foreman"]["main"]["1"]["mantoId"]);
    }

    [Fact]
    public void RemindToTouchMantoGuideEndsAtTheUnlock()
    {
        var tables = new JsonObject { ["guide"] = Done(300), ["object"] = Diamonds(300), ["manto"] = Active(2), ["foreman"] = Foremen(1, 2) };
        // Level 3, 300 diamonds and both foremen busy. Guide 302 points at manto3's unlock node
        // and ends once manto3 shows unlocked.
        using var run = new GameRun(Settings, GameRun.Seed(tables, 3));

        var output = Play(run, "tap mantoTabBtn", "wait 1", "tap background", "wait 2", "print", "tap manto3/unlockedNode", "wait 1", "print");

        Assert.Contains("触发引导id 302", output);
        Assert.Contains("points at EducationNode/mantoNode/list/manto3/unlockedNode", output);
        Assert.Contains("manto3 [status=unlocked]", output);
        run.AssertGuideEnded(302, output);
    }

    [Fact]
    public void OreGuideCollectsByTapThenByTheForeman()
    {
        // A single foreman on mine 1, with nothing else seeded.
        using var run = new GameRun(Settings, GameRun.Seed(new JsonObject { ["foreman"] = Foremen(1) }));

        var output = Play(run, "tap mantoTabBtn", "wait 1", "print", "tap manto1", "wait 1", "tap background", "wait 12", "print", "wait 6");

        Assert.Contains("触发引导id 50", output);
        Assert.Contains("points at EducationNode/mantoNode/list/manto1/activateNode", output);
        run.AssertGuideEnded(50, output);
        // The tap's collect does not count: the foreman's third collect, 15 seconds on, ends the guide.
        Assert.Equal(2, Regex.Matches(output.Substring(0, output.IndexOf("StopGuideData 50")), "GRoot GRoot").Count);
        Assert.True((int)run.Login(10001)["tables"]["object"]["main"]["ore1"] > 0);

        // With mines 2 and 3 active and guides 300 and 301 done, this run starts no guide at all.
        var unlocked = new JsonObject { ["foreman"] = Foremen(1), ["manto"] = Active(2, 3), ["guide"] = Done(300, 301) };
        using var later = new GameRun(Settings, GameRun.Seed(unlocked));
        var laterOutput = Play(later, "wait 3", "tap mantoTabBtn", "wait 1");
        Assert.Contains("Scene loaded: MainScene", laterOutput);
        Assert.DoesNotContain("触发引导", laterOutput);
    }

    [Fact]
    public void UpgradeForemanGuideFeedsTheForemanUntilNoFoodIsLeft()
    {
        // Ten of food 1 and the shortcut upgrade unlocked. The guide points at manto2's upgrade
        // button and then at manto1's.
        var tables = new JsonObject { ["guide"] = Done(300, 50, 15), ["unlockSystem"] = new JsonObject { ["shortcutUpgradeCowboy"] = true },
            ["food"] = new JsonObject { ["main"] = new JsonObject { ["1"] = 10 } }, ["manto"] = Active(2), ["foreman"] = Foremen(1, 2) };
        using var run = new GameRun(Settings, GameRun.Seed(tables));

        var output = Play(run, "tap mantoTabBtn", "wait 2", "tap background", "wait 2", "print", "tap manto2/upgradeBtn", "wait 1", "print",
            "tap manto1/upgradeBtn", "wait 1", "tap manto1/upgradeBtn", "wait 2", "tap background", "wait 2");

        Assert.Contains("触发引导id 47", output);
        Assert.Contains("points at EducationNode/mantoNode/list/manto2/activateNode/foremanNode/eduUpNode/upgradeBtn", output);
        Assert.Contains("points at EducationNode/mantoNode/list/manto1/activateNode/foremanNode/eduUpNode/upgradeBtn", output);
        run.AssertGuideEnded(47, output);
        var foreman = run.Login(10001)["tables"]["foreman"]["main"];
        // Foreman 1, tapped twice through manto1, ends at level 3; foreman 2, tapped once through
        // manto2, ends at level 2.
        Assert.Equal(3, (int)foreman["1"]["level"]);
        Assert.Equal(2, (int)foreman["2"]["level"]);
    }

    [Fact]
    public void SecondGuideOpenMantoLeadsFromTradeToTheNewMine()
    {
        // Guides 30, 201, 203 and 300 are done, and the run has level 3. Guide 55 starts after the
        // alliance window is closed and points back at the manto tab. The two taps on manto3 then
        // unlock and activate it.
        var tables = new JsonObject { ["guide"] = Done(30, 201, 203, 300), ["unlockSystem"] = new JsonObject { ["tradeTab"] = true },
            ["object"] = Diamonds(300), ["manto"] = Active(2), ["foreman"] = Foremen(1, 2) };
        using var run = new GameRun(Settings, GameRun.Seed(tables, 3));

        var output = Play(run, "tap tradeTabBtn", "wait 1", "tap allianceBtn", "wait 1", "tap closeButton", "wait 1", "tap background", "wait 2", "print",
            "tap mantoTabBtn", "wait 2", "tap manto3/unlockedNode", "wait 2", "tap manto3/unlockedNode", "wait 2", "print");

        Assert.Contains("触发引导id 55", output);
        Assert.Contains("points at EducationNode/mantoTabBtn", output);
        Assert.Contains("manto3 [status=activate]", output);
        run.AssertGuideEnded(55, output);
    }

    [Fact]
    public void SpeedUpPropsGuideUsesTheProp()
    {
        var tables = new JsonObject { ["guide"] = Done(30, 201, 203, 300), ["unlockSystem"] = new JsonObject { ["tradeTab"] = true, ["speedUpProps"] = true },
            ["speedUpProps"] = new JsonObject { ["main"] = new JsonObject { ["1"] = 2 } }, ["manto"] = Active(2), ["foreman"] = Foremen(1, 2) };
        using var run = new GameRun(Settings, GameRun.Seed(tables, 3));

        var output = Play(run, "tap tradeTabBtn", "wait 2", "print", "tap props1", "wait 2", "tap background", "wait 2");

        Assert.Contains("触发引导id 303", output);
        Assert.Contains("points at EducationNode/tradeNode/progressNode/propsNode/propsList/props1", output);
        run.AssertGuideEnded(303, output);
        // Two of prop 1 were seeded, so one use leaves 1.
        Assert.Equal(1, (int)run.Login(10001)["tables"]["speedUpProps"]["main"]["1"]);
    }

    [Fact]
    public void ForemanWindowHireGuideHiresThenAssignsTheBest()
    {
        // Foreman 1 is on mine 1 and foreman 2 is free. Guide 52 points at manto2's foreman slot
        // and then at the hire button. After the hire, tapping foreman2's assign button puts
        // foreman 2 on mine 2.
        var tables = new JsonObject { ["guide"] = Done(300, 7, 301, 302), ["manto"] = Active(2), ["foreman"] = Foremen(1, 0) };
        using var run = new GameRun(Settings, GameRun.Seed(tables));

        var output = Play(run, "tap mantoTabBtn", "wait 1", "tap background", "wait 2", "print", "tap manto2/foremanAddButton", "wait 1", "print",
            "tap hireButton", "wait 1", "tap okBtn", "wait 1", "print", "tap foreman2/foremanButtons/assignButton", "wait 1", "print", "tap closeButton", "wait 2");

        Assert.Contains("触发引导id 52", output);
        Assert.Contains("points at EducationNode/mantoNode/list/manto2/activateNode/foremanAddButton", output);
        Assert.Contains("points at ForemanWindow/ForemanNode/hireButton", output);
        run.AssertGuideEnded(52, output);
        Assert.Equal(2, (int)run.Login(10001)["tables"]["foreman"]["main"]["2"]["mantoId"]);
    }

    /// <summary>
    /// Parses the JSON text into the seed, replaces any guide key with GuidesComplete(guideId), and
    /// seeds at the given level.
    /// </summary>
    static GameRun OnlyOpen(int guideId, int level, string tables)
    {
        var seed = JsonNode.Parse(tables).AsObject();
        seed["guide"] = GameRun.GuidesComplete(guideId);
        return new GameRun(Settings, GameRun.Seed(seed, level));
    }

    /// <summary>
    /// A fragment without braces, for callers to splice into an object literal after a comma. It
    /// matches Active(2) plus Foremen(1, 2).
    /// </summary>
    const string TwoMines = "\"manto\": {\"main\": {\"2\": {\"id\": 2, \"status\": 2}}}, \"foreman\": {\"main\": {\"1\": {\"id\": 1, \"mantoId\": 1, \"grade\": 1}, \"2\": {\"id\": 2, \"mantoId\": 2, \"grade\": 2}}}";

    [Fact]
    public void SecondMantoGuideUnlocksLightsAndPointsAtTheForemanSlot()
    {
        // Level 3 and 300 diamonds. After tapping manto3's cost node and then its unlocked node,
        // the server records manto3 with status 2.
        using var run = OnlyOpen(304, 3, "{\"object\": {\"main\": {\"diamond\": 300}}, " + TwoMines + "}");

        var output = Play(run, "wait 2", "tap background", "wait 1", "tap manto3/lockNode/costNode", "wait 3", "tap manto3/unlockedNode", "wait 2", "print",
            "tap manto3/foremanAddButton", "wait 2");

        Assert.Contains("points at EducationNode/mantoNode/list/manto3/activateNode/foremanAddButton", output);
        run.AssertGuideEnded(304, output);
        Assert.Equal(2, (int)run.Login(10001)["tables"]["manto"]["main"]["3"]["status"]);
    }

    [Fact]
    public void OreGuideCollectsUsesTheSkillAndCollectsForATrade()
    {
        // A trade asks for 100 of ore2. The flow uses foreman 2's skill, which leaves skillTime
        // above 0, and collects at least 10 of ore2.
        using var run = OnlyOpen(305, 1, "{\"trade\": {\"main\": {\"1\": {\"id\": 1, \"requestKey\": \"ore2\", \"requestCount\": 100}}}, " + TwoMines + "}");

        var output = Play(run, "tap mantoTabBtn", "wait 2", "tap manto2/activateNode", "wait 2", "tap manto2/activateNode", "wait 2",
            "tap manto2/activateNode/foremanNode/skillButton", "wait 2", "print", "tap manto2/activateNode/collectBtn", "wait 2", "tap manto1/foremanAddButton", "wait 2");

        Assert.Contains("points at EducationNode/mantoNode/list/manto2/activateNode/collectBtn", output);
        run.AssertGuideEnded(305, output);
        var tables = run.Login(10001)["tables"];
        Assert.True((int)tables["foreman"]["main"]["2"]["skillTime"] > 0);
        Assert.True((int)tables["object"]["main"]["ore2"] >= 10);
    }

    [Fact]
    public void SkillSpeedupGuideEndsTheRestForDiamonds()
    {
        // 50 diamonds go down to 40, so ending the skill's rest costs 10 here, and foreman 2's
        // skillTime is back to 0.
        using var run = OnlyOpen(620, 1, "{\"unlockSystem\": {\"foremanSkillRefresh\": true}, \"object\": {\"main\": {\"diamond\": 50}}, " + TwoMines + "}");

        var output = Play(run, "tap mantoTabBtn", "wait 2", "tap manto2/activateNode/foremanNode/skillButton", "wait 3", "print",
            "tap manto2/activateNode/foremanNode/skillButton", "wait 3");

        Assert.Contains("points at EducationNode/mantoNode/list/manto2/activateNode/foremanNode/skillButton", output);
        run.AssertGuideEnded(620, output);
        var tables = run.Login(10001)["tables"];
        Assert.Equal(40, (int)tables["object"]["main"]["diamond"]);
        Assert.Equal(0, (int)tables["foreman"]["main"]["2"]["skillTime"]);
    }

    [Fact]
    public void PveSpeedUpPropsGuideUsesAPropFromTheTopBar()
    {
        // The battle tab with pve at stage 5. The prop is used from the speed-up window reached
        // through the top bar, so the two of prop 1 drop to 1.
        using var run = OnlyOpen(306, 1, "{\"unlockSystem\": {\"tradeTab\": true, \"battleTab\": true, \"speedUpProps\": true}, \"pve\": {\"stageId\": 5}, \"speedUpProps\": {\"main\": {\"1\": 2}}}");

        var output = Play(run, "tap battleTabBtn", "wait 3", "tap subTopBar/speedupBtn", "wait 2", "print", "tap propsCell1/useBtn", "wait 2",
            "tap SpeedUpPropsNode/closeButton", "wait 2", "tap background", "wait 2");

        Assert.Contains("points at SpeedUpPropsWindow/SpeedUpPropsNode/list/propsCell1/useBtn", output);
        run.AssertGuideEnded(306, output);
        Assert.Equal(1, (int)run.Login(10001)["tables"]["speedUpProps"]["main"]["1"]);
    }

    [Fact]
    public void TradeSpeedUpPropsGuideUsesTheChosenPropInTheWindowThenOnThePage()
    {
        // The guide uses prop 2 once in the window and once on the trade page, so its 2 drop to 0,
        // while prop 1 stays at 1.
        using var run = OnlyOpen(307, 1, "{\"unlockSystem\": {\"tradeTab\": true, \"speedUpProps\": true}, \"speedUpProps\": {\"main\": {\"1\": 1, \"2\": 2}}}");

        var output = Play(run, "tap tradeTabBtn", "wait 3", "tap subTopBar/speedupBtn", "wait 2", "tap propsCell2/useBtn", "wait 2",
            "tap SpeedUpPropsNode/closeButton", "wait 2", "print", "tap props2", "wait 2");

        Assert.Contains("points at EducationNode/tradeNode/progressNode/propsNode/propsList/props2", output);
        run.AssertGuideEnded(307, output);
        var props = run.Login(10001)["tables"]["speedUpProps"]["main"];
        Assert.Equal(0, (int)props["2"]);
        Assert.Equal(1, (int)props["1"]);
    }

    [Fact]
    public void FedForemanGuidePointsAtHim()
    {
        // Level 3, with food and the shortcut upgrade unlocked. The gesture goes to manto1's
        // foreman slot.
        using var run = OnlyOpen(308, 3, "{\"unlockSystem\": {\"shortcutUpgradeCowboy\": true}, \"food\": {\"main\": {\"1\": 10}}, " + TwoMines + "}");

        var output = Play(run, "tap mantoTabBtn", "wait 3", "tap background", "wait 2", "print", "tap manto1/foremanAddButton", "wait 2");

        Assert.Contains("points at EducationNode/mantoNode/list/manto1/activateNode/foremanAddButton", output);
        run.AssertGuideEnded(308, output);
    }

    [Fact]
    public void DailyRewardLastLinesCloseTheDailyGuides()
    {
        using var run = OnlyOpen(309, 1, "{\"unlockSystem\": {\"dailyReward\": true}}");

        var output = Play(run, "tap mantoTabBtn", "wait 3", "tap background", "wait 2", "print", "tap background", "wait 2");

        Assert.Contains("dialogText \"The more days in a row", output);
        run.AssertGuideEnded(309, output);
    }

    [Fact]
    public void SecondMineGuideSpeaksOnceTheMineIsUnlocked()
    {
        // Mine 2 is seeded with status 1 rather than the active 2. The guide then speaks about the
        // second mine and stops once its dialog is tapped.
        using var run = OnlyOpen(202, 1, "{\"manto\": {\"main\": {\"2\": {\"id\": 2, \"status\": 1}}}}");

        var output = Play(run, "tap mantoTabBtn", "wait 2", "print", "tap GuideNodeLayer/background", "wait 2");

        Assert.Contains("dialogText \"Your second mine is unlocked.", output);
        Assert.Contains("StopGuideData 202", output);
        run.AssertGuideSaved(202);
    }
}
