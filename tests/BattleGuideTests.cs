/*
 * Each test seeds one player through GameRun with chosen guides left open and chosen systems
 * unlocked. It then drives the player with a single list of commands that always begins with the
 * login steps. Finally it checks the printed UI text for guide dialogs, pointer gestures and the
 * guide's end, and reads the tables the server kept through a fresh login. Tests that call Play a
 * second time on the same run check what the game does once the first pass has been kept.
 */
using System.Text.Json.Nodes;
using System.Text.RegularExpressions;
using Xunit;

/// <summary>
/// The battle, adventure, league and cup rank guides, each tried as a player from its trigger to its
/// saved end; every other guide is seeded complete so that only the ones tried run.
/// </summary>
public class BattleGuideTests
{
    /// <summary>
    /// Shared by every test, so any GameRun gets this same object.
    /// </summary>
    static readonly JsonObject Settings = GameRun.SeededPlayerSettings;
    static readonly string[] Login = GameRun.LoginCommands(8);
    /// <summary>
    /// Commands that go from the main page to the adventure window: the battle tab, the bar
    /// building, then the adventure cell of its list.
    /// </summary>
    static readonly string[] OpenAdventure = { "tap battleTabBtn", "wait 1", "tap barBuildingBtn/icon", "wait 1", "tap list/pveBattle/bg", "wait 2" };
    /// <summary>
    /// Two taps on the guide layer's background, a second apart, each moving a guide on by one
    /// step; tests insert this wherever a dialog waits for a touch.
    /// </summary>
    static readonly string[] Taps = { "tap GuideNodeLayer/background", "wait 1", "tap GuideNodeLayer/background", "wait 1" };

    /// <summary>
    /// The guide table is written into the caller's tables object itself, replacing any "guide" it
    /// had. Only the guides in openGuides are left incomplete, as GuidesComplete builds it.
    /// </summary>
    static JsonObject Seed(int[] openGuides, JsonObject tables, int userLevel = 1)
    {
        tables["guide"] = GameRun.GuidesComplete(openGuides);
        return GameRun.Seed(tables, userLevel);
    }

    /// <summary>
    /// Always unlocks ore 1, the trade tab and the battle tab, plus each named system. The pve
    /// stage the player stands on is set from the two ids, so Tables(1, 3, "league") gives stage
    /// 1-3 with the league open as well.
    /// </summary>
    static JsonObject Tables(int chapterId, int stageId, params string[] systems)
    {
        var unlocked = new JsonObject { ["ore"] = new JsonObject { ["1"] = true }, ["tradeTab"] = true, ["battleTab"] = true };
        foreach (var system in systems)
        {
            unlocked[system] = true;
        }
        return new JsonObject { ["unlockSystem"] = unlocked, ["pve"] = new JsonObject { ["chapterId"] = chapterId, ["stageId"] = stageId } };
    }

    /// <summary>
    /// Flattens the command groups in order and puts the login commands first, so one call is one
    /// whole session.
    /// </summary>
    static string Play(GameRun run, params string[][] parts)
    {
        return run.Play(Login.Concat(parts.SelectMany(p => p)).ToArray());
    }

    /// <summary>
    /// Returns its arguments unchanged; it lets a literal command list sit among the string[]
    /// groups passed to Play.
    /// </summary>
    static string[] Do(params string[] commands)
    {
        return commands;
    }

    /// <summary>
    /// Concatenates count copies of the commands; Repeat(2, "a", "b") gives a, b, a, b.
    /// </summary>
    static string[] Repeat(int count, params string[] commands)
    {
        return Enumerable.Repeat(commands, count).SelectMany(c => c).ToArray();
    }

    [Fact]
    public void PveGuideLeadsThroughTheFirstBattle()
    {
        // Guides 23 and 501 stay open with the player on stage 1-1, but only 23 is expected to
        // reach its end in this run.
        using var run = new GameRun(Settings, Seed(new[] { 23, 501 }, Tables(1, 1, "pveBattle")));

        var output = Play(run, OpenAdventure, Do("tap GuideNodeLayer/background", "wait 2"),
            Taps, Do("print", "tap PVEAdventureNode/closeButton", "wait 1", "print", "tap stage1/bg", "wait 2", "tap PVEAdventureNode/guideTouchNode", "wait 2",
            "tap duleBtn", "wait 2"), Repeat(5, "tap GuideNodeLayer/background", "wait 2"), Do("tap shootButton", "wait 30", "print", "tap confirmButton", "wait 2", "tap BattleUpgradeNode/closeButton", "wait 2",
            "print", "tap PVEAdventureNode/closeButton", "wait 3"));

        // Exactly two pointers at stage 1: the guide points there once and again after the first
        // close button tap.
        Assert.Equal(2, Regex.Matches(output, "gesture -> points at PVEAdventureWindow/PVEAdventureNode/checkpointNode/list/stage1/bg").Count);
        Assert.Contains("tapped BattleWindow/BattleNode/shootAndSkillNode/shootButton", output);
        Assert.Contains("GTextField winLabel \"Victory\"", output);
        Assert.Contains("gesture -> points at PVEAdventureWindow/PVEAdventureNode/closeButton", output);
        run.AssertGuideEnded(23, output);
        Assert.Contains("\"passStageIds\":[1]", run.Login(10001)["tables"]["pve"].ToJsonString());

        // A second session on the same data opens the adventure again; with guide 23 ended, no
        // gesture may appear at all.
        var again = Play(run, OpenAdventure, Do("print"));
        Assert.Contains("Scene loaded: MainScene", again);
        Assert.DoesNotContain("gesture ->", again);
    }

    [Fact]
    public void NewbieGuideFightsTheFirstBattleFromTheMines()
    {
        var tables = Tables(1, 1, "pveBattle");
        // The battle table marks weaponSkill, and the run then expects the guide to point at the
        // weapon button as well as the shoot and hero skill buttons.
        tables["battle"] = new JsonObject { ["weaponSkill"] = true };
        using var run = new GameRun(Settings, Seed(new[] { 23, 501 }, tables));

        var output = Play(run, Do("tap mantoTabBtn", "wait 2", "print"), Taps, Do("wait 1", "print", "tap PVEAdventureNode/guideTouchNode", "wait 2", "tap duleBtn", "wait 2",
            "print", "tap shootButton", "wait 2", "print", "tap heroSkillBtn", "wait 2", "print", "tap weaponNode", "wait 2", "print", "tap confirmButton", "wait 2",
            "tap BattleUpgradeNode/closeButton", "wait 2", "tap PVEAdventureNode/closeButton", "wait 3"));

        Assert.Contains("dialogText \"Outlaws are near the mines!", output);
        Assert.Contains("gesture -> points at PVEAdventureWindow/PVEAdventureNode/guideTouchNode", output);
        Assert.Contains("gesture -> points at BattleWindow/BattleNode/shootAndSkillNode/shootButton", output);
        Assert.Contains("gesture -> points at BattleWindow/BattleNode/shootAndSkillNode/heroSkillNode/heroSkillBtn", output);
        Assert.Contains("gesture -> points at BattleWindow/BattleNode/equipmentSkillButtonNode/weaponNode", output);
        Assert.Contains("GTextField winLabel \"Victory\"", output);
        run.AssertGuideEnded(501, output);
        Assert.True((bool)run.Login(10001)["tables"]["guide"]["501"]["complete"]);
    }

    [Fact]
    public void LeagueGuideThenTheGuideAfterTheFirstLeagueBattle()
    {
        var tables = Tables(1, 1, "league");
        tables["league"] = new JsonObject { ["enemies"] = new JsonArray("Bandit Bill", "Rattlesnake Rita") };
        // User level 5 here, against level 4 in GuidesWaitForTheirConditions, where guide 3 must
        // not start.
        using var run = new GameRun(Settings, Seed(new[] { 3, 502 }, tables, 5));

        // The league battle gets 25 simulated seconds, and then the second Taps run through guide
        // 502, which starts after that fight.
        var output = Play(run, Do("tap battleTabBtn", "wait 1", "print", "tap barBuildingBtn/icon", "wait 3", "print"), Taps,
            Do("print", "tap list/league/bg", "waitfor LeagueEnemyCellNode/battleButton", "wait 2", "print", "tap battleButton", "wait 25", "print"), Taps,
            Do("print", "tap LeagueMainNode/closeButton", "wait 2"));

        Assert.Contains("gesture -> points at EducationNode/groundNode/battePrepareGroundNode/barBuildingBtn", output);
        Assert.Contains("dialogText \"The league is open!", output);
        Assert.Contains("GTextField nameLabel \"Bandit Bill\"", output);
        Assert.Contains("gesture -> points at LeagueMainWindow/LeagueMainNode/list/LeagueEnemyCellNode/battleButton", output);
        run.AssertGuideEnded(3, output);
        Assert.Contains("dialogText \"Well fought!", output);
        Assert.Contains("gesture -> points at LeagueMainWindow/LeagueMainNode/closeButton", output);
        run.AssertGuideEnded(502, output);
        // One league fight has been counted in the kept battle table.
        Assert.Equal(1, (int)run.Login(10001)["tables"]["battle"]["leagueCount"]);
    }

    [Fact]
    public void CupRankGuideFightsTheFirstRival()
    {
        var tables = Tables(1, 1, "cupRank");
        // The single rival's name is looked for in the list cell while playing and in the saved
        // fights afterwards.
        tables["cupRank"] = new JsonObject { ["cup"] = 12, ["rivals"] = new JsonArray("Doc Holly") };
        using var run = new GameRun(Settings, Seed(new[] { 16 }, tables));

        var output = Play(run, Do("tap battleTabBtn", "wait 1", "tap barBuildingBtn/icon", "wait 3", "print"), Taps,
            Do("print", "tap list/cupRank/bg", "waitfor ChampionMainWindow", "wait 2", "print",
                "tap ChampionMainNode/battleBtn", "waitfor ChampionRivalCellNode/fightingBtn", "wait 2", "print", "tap fightingBtn", "wait 2", "print"), Taps,
            Do("print", "tap ChampionMainNode/closeButton", "wait 2"));

        Assert.Contains("dialogText \"The cup rank is open!", output);
        Assert.Contains("gesture -> points at EducationNode/battlePrepareNode/list/cupRank/bg", output);
        Assert.Contains("gesture -> points at ChampionMainWindow/ChampionMainNode/battleBtn", output);
        Assert.Contains("gesture -> points at ChampionRivalWindow/ChampionRivalNode/list/ChampionRivalCellNode/fightingBtn", output);
        Assert.Contains("gesture -> points at ChampionMainWindow/ChampionMainNode/closeButton", output);
        run.AssertGuideEnded(16, output);
        Assert.Contains("Doc Holly", run.Login(10001)["tables"]["cupRank"]["fights"].ToJsonString());
    }

    [Fact]
    public void SkillGuidePausesTheBattleUntilTheSkillIsUsed()
    {
        using var run = new GameRun(Settings, Seed(new[] { 45 }, Tables(1, 1, "pveBattle")));

        // The battle starts with guide 45 open; prints after 4 and after 9 simulated seconds, then
        // after the shoot and hero skill taps, show how the battle moves.
        var output = Play(run, OpenAdventure, Do("tap PVEAdventureNode/guideTouchNode", "wait 1", "tap duleBtn", "wait 4", "print", "wait 5", "print",
            "tap shootButton", "wait 1", "print", "tap heroSkillBtn", "wait 2", "print"));

        Assert.Contains("gesture -> points at BattleWindow/BattleNode/shootAndSkillNode/heroSkillNode/heroSkillBtn", output);
        // Four prints are made and exactly three show the enemy at 70/80, so its life stands still
        // while the guide waits and changes only in the print after the hero skill.
        Assert.Equal(3, Regex.Matches(output, "enemyLife 70/80").Count);
        run.AssertGuideEnded(45, output);
    }

    [Fact]
    public void MapGuidesShowTheNewChapterAndTheMap()
    {
        // Chapter 2 stage 6 is what lets guide 503 open; 504 has to wait until the map itself is
        // opened.
        using var run = new GameRun(Settings, Seed(new[] { 503, 504 }, Tables(2, 6, "pveBattle")));

        var output = Play(run, OpenAdventure, Do("print"), Taps, Do("print", "tap mapBtn", "wait 2", "print", "tap chapter2/bg", "wait 2", "print"));

        Assert.Contains("dialogText \"A new chapter is open!", output);
        Assert.Contains("gesture -> points at PVEAdventureWindow/PVEAdventureNode/mapBtn", output);
        Assert.Contains("gesture -> points at PVEMapWindow/PVEMapNode/list/chapter2/bg", output);
        Assert.Contains("GTextField chapterLabel \"2\"", output);
        run.AssertGuideEnded(503, output);
        // 504 must not end during the first session, even though the map is opened there.
        Assert.DoesNotContain("StopGuideData 504", output);

        var again = Play(run, OpenAdventure, Do("tap mapBtn", "wait 2", "print"), Taps);
        // 503 ended in the first session, so it must not end a second time.
        Assert.DoesNotContain("StopGuideData 503", again);
        Assert.Contains("dialogText \"This is the map of all the chapters.", again);
        run.AssertGuideEnded(504, again);
    }

    [Fact]
    public void StageGuidesShowTheTargetAndTheIdleReward()
    {
        using var run = new GameRun(Settings, Seed(new[] { 505, 506 }, Tables(1, 3, "pveBattle")));

        var output = Play(run, OpenAdventure, Do("print"), Taps, Do("wait 1", "print"));

        // The mask graph has to be printed as untouchable before the target dialog's text appears.
        // If "Reach the target" never shows, IndexOf gives -1 and Substring throws, failing the
        // test there.
        Assert.Contains("GGraph maskGroup (untouchable)\n", output.Substring(0, output.IndexOf("Reach the target")));
        Assert.Contains("dialogText \"Reach the target of this stage", output);
        run.AssertGuideEnded(505, output);
        // With guides 505 and 506 both open, only 505 may run on stage 1-3, and 506 still does not
        // start after going back to the main scene.
        Assert.DoesNotContain("StopGuideData 506", output);

        var idle = Play(run, Do("tap PVEAdventureNode/closeButton", "wait 1"));
        Assert.Contains("Scene loaded: MainScene", idle);
        Assert.DoesNotContain("StopGuideData 506", idle);
    }

    [Fact]
    public void IdleRewardGuideCollectsTheGold()
    {
        // Guide 506 is tried here on stage 1-2, whereas on stage 1-3 in
        // StageGuidesShowTheTargetAndTheIdleReward it does not start.
        using var run = new GameRun(Settings, Seed(new[] { 506 }, Tables(1, 2, "pveBattle")));

        var output = Play(run, OpenAdventure, Do("print"), Taps, Do("print", "tap getBtn", "wait 1", "print", "tap PVEAdventureNode/closeButton", "wait 2"));

        Assert.Contains("dialogText \"Your cowboys earned gold", output);
        Assert.Contains("gesture -> points at PVEAdventureWindow/PVEAdventureNode/getBtn", output);
        Assert.Contains("gesture -> points at PVEAdventureWindow/PVEAdventureNode/closeButton", output);
        run.AssertGuideEnded(506, output);
        // Collecting the idle gold writes an idleRewardTime into the kept pve table.
        Assert.NotNull(run.Login(10001)["tables"]["pve"]["idleRewardTime"]);
    }

    [Fact]
    public void BattleTabGuideAfterAnotherGuideEnds()
    {
        // Guides 500 and 504 are open; 504 is played first through the map, and 500 is expected
        // only after it ends.
        using var run = new GameRun(Settings, Seed(new[] { 500, 504 }, Tables(1, 1, "pveBattle")));

        var output = Play(run, OpenAdventure, Do("tap mapBtn", "wait 2"), Taps, Do("tap PVEMapNode/closeButton", "wait 1", "tap PVEAdventureNode/closeButton", "wait 1",
            "print", "wait 2", "print", "tap teamNode", "wait 1", "print", "tap BattlePrepareEquipNode/closeButton", "wait 2", "print"), Taps,
            Do("print", "tap mantoTabBtn", "wait 1", "print", "tap barBuildingBtn/icon", "wait 2"));

        run.AssertGuideEnded(504, output);
        Assert.Contains("gesture -> points at EducationNode/groundNode/battePrepareGroundNode/teamNode", output);
        Assert.Contains("gesture -> points at BattlePrepareEquipWindow/BattlePrepareEquipNode/closeButton", output);
        Assert.Contains("dialogText \"This is the bar", output);
        // Although the last commands tap the manto tab, the manto page marker must never be
        // printed.
        Assert.DoesNotContain("[page=manto]", output);
        run.AssertGuideEnded(500, output);
    }

    [Fact]
    public void PropsGuideOnTheBattleTabFromItsStage()
    {
        var tables = Tables(1, 4, "pveBattle");
        // One speed-up prop of id 1 held twice is what guide 507 waits for on stage 1-4.
        tables["speedUpProps"] = new JsonObject { ["main"] = new JsonObject { ["1"] = 2 } };
        using var run = new GameRun(Settings, Seed(new[] { 507 }, tables));

        var output = Play(run, Do("tap battleTabBtn", "wait 2", "print"), Taps);

        Assert.Contains("dialogText \"Speed-up props", output);
        run.AssertGuideEnded(507, output);
    }

    [Fact]
    public void GuidesWaitForTheirConditions()
    {
        // Each open guide here lacks what its own test gives it: league guide 3 has level 4, not
        // 5; cup rank guide 16 has no cupRank unlock; map guide 503 is on chapter 1, not 2; idle
        // guide 506 and props guide 507 are on stage 1-3, not 1-2 or 1-4.
        var tables = Tables(1, 3, "pveBattle", "league");
        tables["speedUpProps"] = new JsonObject { ["main"] = new JsonObject { ["1"] = 2 } };
        using var run = new GameRun(Settings, Seed(new[] { 3, 16, 503, 506, 507 }, tables, 4));

        var output = Play(run, Do("tap mantoTabBtn", "wait 1", "tap battleTabBtn", "wait 2", "print"));

        // From the first print of the battle page on, no gesture may show. IndexOf must find the
        // page marker, or Substring throws.
        Assert.DoesNotContain("gesture ->", output.Substring(output.IndexOf("[page=battle]")));
        Assert.DoesNotContain("StopGuideData", output);
    }

    [Fact]
    public void TrialGuideStartsTheFirstTrial()
    {
        using var run = new GameRun(Settings, Seed(new[] { 40 }, Tables(1, 1, "caveOfTrials")));

        var output = Play(run, Do("print", "tap battleTabBtn", "wait 1", "tap barBuildingBtn/icon", "wait 3", "print"), Taps,
            Do("print", "tap list/caveOfTrials/bg", "wait 2", "print", "tap trial1/bg", "wait 2", "print"));

        Assert.Contains("gesture -> points at EducationNode/battleTabBtn", output);
        Assert.Contains("dialogText \"The cave of trials is open!", output);
        Assert.Contains("gesture -> points at EducationNode/battlePrepareNode/list/caveOfTrials/bg", output);
        Assert.Contains("gesture -> points at TrialWindow/TrialNode/trialList/trial1/bg", output);
        Assert.Contains("BattleWindow BattleWindow", output);
        run.AssertGuideEnded(40, output);
    }

    [Fact]
    public void RaidGuideOpensTheFirstChapter()
    {
        // Only the raidEntry system is unlocked, and the guide is expected to start from the main
        // page without any tap first.
        using var run = new GameRun(Settings, Seed(new[] { 510 }, Tables(1, 1, "raidEntry")));

        var output = Play(run, Do("wait 1", "print"), Taps, Do("print", "tap raidEntry/title", "wait 2", "print", "tap chapter1/bg", "wait 2", "print"));

        Assert.Contains("dialogText \"Raids are open!", output);
        Assert.Contains("gesture -> points at EducationNode/entryComboxBox/entryListNode/raidEntry/title", output);
        Assert.Contains("gesture -> points at RaidWindow/RaidNode/chapterList/chapter1/bg", output);
        Assert.Contains("BattleWindow BattleWindow", output);
        run.AssertGuideEnded(510, output);
    }

    [Fact]
    public void RaidCellOfTheBattleListOpensTheRaids()
    {
        // No guide is left open, so the raid cell of the battle list is tried as plain UI, without
        // a guide leading there.
        using var run = new GameRun(Settings, Seed(new int[0], Tables(1, 1, "raidEntry")));

        var output = Play(run, Do("tap battleTabBtn", "wait 1", "tap barBuildingBtn/icon", "wait 1", "tap list/raidEntry/bg", "wait 1", "print"));

        Assert.Contains("BattleRankCellNode raidEntry", output);
        Assert.Contains("RaidWindow RaidWindow", output);
    }

    [Fact]
    public void DecorationPlacingGuidePutsTheDecorationOnAMine()
    {
        var tables = Tables(1, 1, "decoration", "weaponTab", "bag");
        // One decoration1 in the object table and one manto with status 2 make the mine that the
        // decoration can go on.
        tables["object"] = JsonNode.Parse("{\"main\": {\"decoration1\": 1}}");
        tables["manto"] = JsonNode.Parse("{\"main\": {\"1\": {\"id\": 1, \"status\": 2}}}");
        using var run = new GameRun(Settings, Seed(new[] { 511 }, tables));

        var output = Play(run, Do("tap weaponTabBtn", "wait 2", "print"), Taps, Do("print", "tap bag/title", "wait 2", "print",
            "tap loadButton", "wait 2", "print", "tap mantoList/SetDecorationMantoCellNode/bg", "wait 2", "print", "tap sureButton", "wait 2", "print"));

        Assert.Contains("dialogText \"Place your decoration", output);
        Assert.Contains("gesture -> points at EducationNode/entryComboxBox/entryListNode/bag/title", output);
        Assert.Contains("gesture -> points at SetDecorationWindow/SetDecorationNode/mantoList/SetDecorationMantoCellNode/bg", output);
        Assert.Contains("gesture -> points at AlertConfirmWindow/AlertConfirmNode/sureButton", output);
        run.AssertGuideEnded(511, output);
        var objects = run.Login(10001)["tables"]["object"]["main"];
        // Placing moves the item: decoration1 falls from 1 to 0 and mantoDecoration1 becomes 1.
        Assert.Equal(0, (int)objects["decoration1"]);
        Assert.Equal(1, (int)objects["mantoDecoration1"]);
    }
}
