using System.Text.Json.Nodes;
using System.Text.RegularExpressions;
using Xunit;

/// <summary>
/// The battle, adventure, league and cup rank guides, each tried as a player from its trigger to its
/// saved end; every other guide is seeded complete so that only the ones tried run.
/// </summary>
public class BattleGuideTests
{
    static readonly JsonObject Settings = new JsonObject { ["testInputUserId"] = true };
    static readonly string[] Login = { "wait 6", "type userIdInput 10001", "tap okBtn", "wait 8" };
    static readonly string[] OpenAdventure = { "tap battleTabBtn", "wait 1", "tap barBuildingBtn/icon", "wait 1", "tap list/BattleRankCellNode/bg", "wait 2" };
    static readonly string[] Taps = { "tap GuideNodeLayer/background", "wait 1", "tap GuideNodeLayer/background", "wait 1" };

    static JsonObject Seed(int[] openGuides, JsonObject tables, int userLevel = 1)
    {
        var dir = new DirectoryInfo(AppContext.BaseDirectory);
        while (!File.Exists(Path.Combine(dir.FullName, "src", "Resources", "guide.txt")))
        {
            dir = dir.Parent;
        }
        var guides = new JsonObject();
        foreach (Match m in Regex.Matches(File.ReadAllText(Path.Combine(dir.FullName, "src", "Resources", "guide.txt")), @"key: (\d+)"))
        {
            int id = int.Parse(m.Groups[1].Value);
            if (!openGuides.Contains(id))
            {
                guides[id.ToString()] = new JsonObject { ["id"] = id, ["complete"] = true, ["completeCount"] = 1, ["isUpload"] = true };
            }
        }
        tables["guide"] = guides;
        var user = new JsonObject { ["hashId"] = "SEED0001", ["userLevel"] = userLevel };
        return new JsonObject { ["players"] = new JsonObject { ["10001"] = new JsonObject { ["user"] = user, ["tables"] = tables } } };
    }

    static JsonObject Tables(int chapterId, int stageId, params string[] systems)
    {
        var unlocked = new JsonObject { ["ore"] = new JsonObject { ["1"] = true }, ["tradeTab"] = true, ["battleTab"] = true };
        foreach (var system in systems)
        {
            unlocked[system] = true;
        }
        return new JsonObject { ["unlockSystem"] = unlocked, ["pve"] = new JsonObject { ["chapterId"] = chapterId, ["stageId"] = stageId } };
    }

    static string Play(GameRun run, params string[][] parts)
    {
        return run.Play(Login.Concat(parts.SelectMany(p => p)).ToArray());
    }

    static string[] Do(params string[] commands)
    {
        return commands;
    }

    static string[] Repeat(int count, params string[] commands)
    {
        return Enumerable.Repeat(commands, count).SelectMany(c => c).ToArray();
    }

    static void AssertSaved(GameRun run, int guideId, string output)
    {
        Assert.Contains("StopGuideData " + guideId, output);
        var guide = run.Login(10001)["tables"]["guide"][guideId.ToString()];
        Assert.True((bool)guide["complete"]);
        Assert.True((bool)guide["isUpload"]);
    }

    [Fact]
    public void PveGuideLeadsThroughTheFirstBattle()
    {
        using var run = new GameRun(Settings, Seed(new[] { 23, 501 }, Tables(1, 1, "pveBattle")));

        var output = Play(run, OpenAdventure, Do("tap GuideNodeLayer/background", "wait 2"),
            Taps, Do("print", "tap PVEAdventureNode/closeButton", "wait 1", "print", "tap PVEStageCellNode/bg", "wait 2", "tap PVEAdventureNode/guideTouchNode", "wait 2",
            "tap duleBtn", "wait 2"), Repeat(5, Taps), Do("wait 30", "print", "tap confirmButton", "wait 2", "tap BattleUpgradeNode/closeButton", "wait 2",
            "print", "tap PVEAdventureNode/closeButton", "wait 3"));

        Assert.Equal(2, Regex.Matches(output, "gesture -> points at PVEAdventureWindow/PVEAdventureNode/checkpointNode/list/PVEStageCellNode/bg").Count);
        Assert.Contains("GTextField winLabel \"Victory\"", output);
        Assert.Contains("gesture -> points at PVEAdventureWindow/PVEAdventureNode/closeButton", output);
        AssertSaved(run, 23, output);
        Assert.Contains("\"passStageIds\":[1]", run.Login(10001)["tables"]["pve"].ToJsonString());

        var again = Play(run, OpenAdventure, Do("print"));
        Assert.DoesNotContain("gesture ->", again);
    }

    [Fact]
    public void NewbieGuideFightsTheFirstBattleFromTheMines()
    {
        using var run = new GameRun(Settings, Seed(new[] { 23, 501 }, Tables(1, 1, "pveBattle")));

        var output = Play(run, Do("tap mantoTabBtn", "wait 2", "print"), Taps, Do("wait 1", "print", "tap PVEAdventureNode/guideTouchNode", "wait 2", "tap duleBtn", "wait 2",
            "print", "tap shootButton", "wait 4", "print", "tap heroSkillBtn", "wait 30", "print", "tap confirmButton", "wait 2",
            "tap BattleUpgradeNode/closeButton", "wait 2", "tap PVEAdventureNode/closeButton", "wait 3"));

        Assert.Contains("dialogText \"Outlaws are near the mines!", output);
        Assert.Contains("gesture -> points at PVEAdventureWindow/PVEAdventureNode/guideTouchNode", output);
        Assert.Contains("gesture -> points at BattleWindow/BattleNode/shootAndSkillNode/shootButton", output);
        Assert.Contains("gesture -> points at BattleWindow/BattleNode/shootAndSkillNode/heroSkillNode/heroSkillBtn", output);
        Assert.Contains("GTextField winLabel \"Victory\"", output);
        AssertSaved(run, 501, output);
        Assert.True((bool)run.Login(10001)["tables"]["guide"]["501"]["complete"]);
    }

    [Fact]
    public void LeagueGuideThenTheGuideAfterTheFirstLeagueBattle()
    {
        var tables = Tables(1, 1, "league");
        tables["league"] = new JsonObject { ["enemies"] = new JsonArray("Bandit Bill", "Rattlesnake Rita") };
        using var run = new GameRun(Settings, Seed(new[] { 3, 502 }, tables, 5));

        var output = Play(run, Do("tap battleTabBtn", "wait 1", "print", "tap barBuildingBtn/icon", "wait 3"), Taps,
            Do("print", "tap list/BattleRankCellNode/bg", "wait 2", "print", "tap battleButton", "wait 25", "print"), Taps,
            Do("print", "tap LeagueMainNode/closeButton", "wait 2"));

        Assert.Contains("gesture -> points at EducationNode/groundNode/battePrepareGroundNode/barBuildingBtn", output);
        Assert.Contains("dialogText \"The league is open!", output);
        Assert.Contains("GTextField nameLabel \"Bandit Bill\"", output);
        Assert.Contains("gesture -> points at LeagueMainWindow/LeagueMainNode/list/LeagueEnemyCellNode/battleButton", output);
        AssertSaved(run, 3, output);
        Assert.Contains("dialogText \"Well fought!", output);
        Assert.Contains("gesture -> points at LeagueMainWindow/LeagueMainNode/closeButton", output);
        AssertSaved(run, 502, output);
        Assert.Equal(1, (int)run.Login(10001)["tables"]["battle"]["leagueCount"]);
    }
}
