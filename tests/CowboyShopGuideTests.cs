/*
 * Runs each cowboy, shop, decoration and super trade guide as a player would, with one GameRun per
 * test. Run builds the seed from a tables JSON string and marks every guide in guide.txt complete
 * except the ids passed as open. It also sets the unlocked systems and adds a default manto table
 * unless the tables already hold one. Play puts the seeded player's scripted login in front of
 * each script. Assertions read the printed output for gesture targets, dialog text and the
 * StopGuideData line, then check the stored tables through a fresh HTTP login.
 */
using System.Text.Json.Nodes;
using System.Text.RegularExpressions;
using Xunit;

/// <summary>
/// The cowboy guides (card pack, pieces, eating, level, star), the western shop, decoration and super
/// trade guides, each tried as a player from its trigger to its saved end; every other guide is
/// seeded complete so that only the one tried runs.
/// </summary>
public class CowboyShopGuideTests
{
    /// <summary>
    /// Read once, so every run in this class passes the same object; GameRun's constructor writes
    /// its own server URL into it before copying the player folder.
    /// </summary>
    static readonly JsonObject Settings = GameRun.SeededPlayerSettings;
    /// <summary>
    /// Types 10001 at the user id prompt, waits for EducationNode, then gives the main screen 15
    /// seconds before the test's own commands.
    /// </summary>
    static readonly string[] Login = GameRun.LoginCommands(15);

    /// <summary>
    /// unlocked becomes unlockSystem, tables is the starting table set, and open lists the guide
    /// ids left incomplete; any guide table inside tables is replaced by the generated one.
    /// </summary>
    static GameRun Run(string unlocked, string tables, params int[] open)
    {
        // AsObject requires a JSON object, so tests with nothing to seed pass "{}" rather than an
        // empty string.
        var seed = JsonNode.Parse(tables).AsObject();
        seed["guide"] = GameRun.GuidesComplete(open);
        seed["unlockSystem"] = JsonNode.Parse(unlocked);
        // ??= keeps a manto table the test supplies, as the eat guide test does with entry 1
        // alone; otherwise entries 1 and 2 are both seeded at status 2.
        seed["manto"] ??= JsonNode.Parse("{\"main\": {\"1\": {\"id\": 1, \"status\": 2}, \"2\": {\"id\": 2, \"status\": 2}}}");
        // Seed files the tables under player 10001 at user level 1, and GameRun starts the server
        // on a free port with that seed.
        return new GameRun(Settings, GameRun.Seed(seed));
    }

    /// <summary>
    /// GameRun.Play appends its own 4 second wait and quit, so scripts here end on their last
    /// action.
    /// </summary>
    static string Play(GameRun run, params string[] commands)
    {
        return run.Play(Login.Concat(commands).ToArray());
    }

    /// <summary>
    /// A new HTTP login, so the tables are what the server kept after the game quit rather than
    /// what the screen showed.
    /// </summary>
    static JsonNode Tables(GameRun run)
    {
        return run.Login(10001)["tables"];
    }

    [Fact]
    public void CardPackGuideOpensAPack()
    {
        // Guide 8 is open and cowboyPackage holds one pack under key 1.
        using var run = Run("{\"cowboy\": true}", "{\"cowboyPackage\": {\"main\": {\"1\": 1}}}", 8);

        var output = Play(run, "print", "tap controlBtn", "tap cowboy", "wait 1", "print", "tap closeButton", "tap package1", "wait 1",
            "print", "tap OpenPackageWindow/closeButton", "wait 1", "print", "tap CowboyWindow/closeButton", "wait 6");

        Assert.Contains("gesture -> points at EducationNode/entryComboxBox/entryListNode/cowboy", output);
        Assert.Contains("gesture -> points at CowboyWindow/CowboyNode/cowboyPackageList/package1", output);
        Assert.Contains("gesture -> points at OpenPackageWindow/OpenPackageNode/closeButton", output);
        Assert.Contains("gesture -> points at CowboyWindow/CowboyNode/closeButton", output);
        Assert.Contains("StopGuideData 8", output);
        run.AssertGuideSaved(8);
        // Opening the pack gave 10 pieces of cowboy 1, which started with no piece entry.
        Assert.Equal(10, (int)Tables(run)["cowboyPiece"]["main"]["1"]);

        // A second start of the same run and data folder: the saved completion must keep the guide
        // layer off the main screen.
        var again = Play(run, "wait 2", "print");
        Assert.Contains("Scene loaded: MainScene", again);
        Assert.DoesNotContain("GuideNodeLayer", again);
    }

    [Fact]
    public void PieceGuideHiresACowboyAfterAPackGivesEnoughPieces()
    {
        // One pack and 600 gold in resource 1; guide 601 leads from opening the pack into a hire.
        using var run = Run("{\"cowboy\": true}", "{\"cowboyPackage\": {\"main\": {\"1\": 1}}, \"resource\": {\"main\": {\"1\": 600}}}", 601);

        var output = Play(run, "tap controlBtn", "wait 1", "tap cowboy", "tap package1", "wait 1", "print", "tap OpenPackageWindow/closeButton",
            "wait 1", "print", "tap piece1", "wait 1", "print", "tap hireBtn", "wait 1", "tap CowboyWindow/closeButton", "wait 6");

        Assert.Contains("gesture -> points at CowboyWindow/CowboyNode/pieceList/piece1", output);
        Assert.Contains("gesture -> points at CowboyPieceWindow/CowboyPieceWindowNode/mainNode/hireBtn", output);
        Assert.Contains("StopGuideData 601", output);
        run.AssertGuideSaved(601);
        var tables = Tables(run);
        // The hire used all 10 pieces from the pack and 500 gold, 600 - 500 = 100, and added
        // foreman 1.
        Assert.Equal(0, (int)tables["cowboyPiece"]["main"]["1"]);
        Assert.Equal(100, (int)tables["resource"]["main"]["1"]);
        Assert.NotNull(tables["foreman"]["main"]["1"]);
    }

    [Fact]
    public void OrderChestPieceGuideHiresACowboy()
    {
        // Ten pieces are seeded directly, and the order reward box has point equal to costPoints
        // (30), so the chest can be opened.
        const string tables = "{\"cowboyPiece\": {\"main\": {\"1\": 10}}, \"resource\": {\"main\": {\"1\": 600}}, " +
            "\"order\": {\"rewardBox\": {\"point\": 30, \"costPoints\": 30, \"rewardId\": 201}}}";
        using var run = Run("{\"cowboy\": true, \"tradeTab\": true}", tables, 603);

        // waitfor blocks until the reward window exists, since the chest opens through the server
        // before the window is built.
        var output = Play(run, "tap tradeTabBtn", "wait 1", "tap orderChestBtn", "wait 2", "tap openPackageBtn", "waitfor OrdersChestRewardWindow", "wait 2", "print",
            "tap OrdersChestRewardWindow/closeButton", "wait 2", "tap cowboy", "wait 1", "tap piece1", "wait 1", "tap hireBtn", "wait 1",
            "tap CowboyWindow/closeButton", "wait 6");

        Assert.Contains("gesture -> points at OrdersChestRewardWindow/OrdersChestRewardNode/contentNode/closeButton", output);
        Assert.Contains("StopGuideData 603", output);
        run.AssertGuideSaved(603);
        // All 10 seeded pieces went into the hire.
        Assert.Equal(0, (int)Tables(run)["cowboyPiece"]["main"]["1"]);
    }

    [Fact]
    public void PieceGuideNeedsTheGold()
    {
        // Same pack as the hire test but 400 gold instead of 600: the pack window opens, yet guide
        // 601 never shows its layer.
        using var run = Run("{\"cowboy\": true}", "{\"cowboyPackage\": {\"main\": {\"1\": 1}}, \"resource\": {\"main\": {\"1\": 400}}}", 601);

        var output = Play(run, "tap controlBtn", "wait 1", "tap cowboy", "tap package1", "wait 1", "print");

        Assert.Contains("OpenPackageWindow", output);
        Assert.DoesNotContain("GuideNodeLayer", output);
    }

    [Fact]
    public void WestShopGuideShowsTheShop()
    {
        // Empty tables: only the westShop and weaponTab unlocks decide whether guide 602 starts.
        using var run = Run("{\"westShop\": true, \"weaponTab\": true}", "{}", 602);

        // mantoTabBtn is tapped while the gesture is pointing at weaponTabBtn, to check that a tap
        // elsewhere does not move the guide on.
        var output = Play(run, "print", "tap npcDialogBoxNode", "wait 2", "print", "tap mantoTabBtn", "wait 1", "print", "tap weaponTabBtn", "wait 2",
            "print", "tap npcDialogBoxNode", "wait 2", "tap npcDialogBoxNode", "wait 6");

        Assert.Contains("dialogText \"The western shop is open! Let's go to the shop tab.\"", output);
        Assert.Contains("gesture -> points at EducationNode/weaponTabBtn", output);
        Assert.Contains("dialogText \"These goods can be bought here.", output);
        // The shop page the guide leads to shows the weapon node in its westShop mode.
        Assert.Contains("WeaponNode weaponNode [type=westShop]", output);
        Assert.Contains("StopGuideData 602", output);
        run.AssertGuideSaved(602);
        // The tap on the mines tab while the gesture waits changed nothing.
        Assert.Equal(2, Regex.Matches(output, "points at EducationNode/weaponTabBtn").Count);
    }

    [Fact]
    public void DecorationGuideEndsWithAPurchase()
    {
        // 150 diamonds; the purchase costs 100, leaving the 50 checked at the end.
        using var run = Run("{\"decoration\": true, \"weaponTab\": true}", "{\"object\": {\"main\": {\"diamond\": 150}}}", 20);

        var output = Play(run, "print", "tap weaponTabBtn", "wait 2", "tap npcDialogBoxNode", "wait 2", "tap npcDialogBoxNode",
            "wait 2", "print", "tap decorationList/DecorationShopCellNode/buyButton", "wait 2", "print", "tap npcDialogBoxNode", "wait 6");

        // Nothing of the guide appears before the weapon tab tap, so the tab, not the login,
        // triggers guide 20.
        Assert.DoesNotContain("GuideNodeLayer", output.Substring(0, output.IndexOf("tapped EducationNode/weaponTabBtn")));
        Assert.Contains("gesture -> points at EducationNode/weaponNode/decorationList/DecorationShopCellNode/buyButton", output);
        Assert.Contains("dialogText \"Well bought!", output);
        Assert.Contains("StopGuideData 20", output);
        run.AssertGuideSaved(20);
        Assert.Equal(50, (int)Tables(run)["object"]["main"]["diamond"]);
        // The bought decoration lands in the object table as one decoration1.
        Assert.Equal(1, (int)Tables(run)["object"]["main"]["decoration1"]);
    }

    [Fact]
    public void EatCowboyGuideStartsAtTheStageAndEatsAnIdleCowboy()
    {
        // Stage 2 reached, foreman 1 working in manto 1, and foreman 2 idle with mantoId 0, the
        // one the guide has eaten.
        const string tables = "{\"pve\": {\"stageId\": 2}, \"manto\": {\"main\": {\"1\": {\"id\": 1, \"status\": 2}}}, " +
            "\"foreman\": {\"main\": {\"1\": {\"id\": 1, \"mantoId\": 1}, \"2\": {\"id\": 2, \"mantoId\": 0}}}}";
        using var run = Run("{\"cowboy\": true, \"bag\": true, \"battleTab\": true, \"pveBattle\": true}", tables, 105);
        // The adventure's entry was shown opening on an earlier start.
        File.WriteAllText(Path.Combine(run.DataFolder, "prefs.json"), "{\"battleUnlockAni_pveBattle\": 1}");

        // The guide starts at the stage window and is then followed into the promote window
        // through cowboyTab to pick cowboy2.
        var output = Play(run, "tap battleTabBtn", "wait 1", "tap barBuildingBtn", "wait 1", "tap pveBattle/bg", "wait 1", "tap stage2/bg", "wait 2",
            "print", "tap PVEAdventureWindow/closeButton", "wait 2", "tap cowboy", "wait 1", "tap cowboyListNode/hiredList/cowboy1/promoteBtn",
            "wait 1", "tap cowboyTab", "wait 1", "tap CowboyPromoteWindow/hiredList/cowboy2", "wait 1", "tap npcDialogBoxNode", "wait 2",
            "print", "tap promoteBtn", "wait 6");

        Assert.Contains("gesture -> points at PVEAdventureWindow/PVEAdventureNode/closeButton", output);
        Assert.Contains("GGraph skillsMask", output);
        Assert.Contains("StopGuideData 105", output);
        run.AssertGuideSaved(105);
        // Foreman 2 was consumed, so only foreman 1 remains, now at grade 2.
        var foremans = Tables(run)["foreman"]["main"].AsObject();
        Assert.Single(foremans);
        Assert.Equal(2, (int)foremans["1"]["grade"]);
    }

    [Fact]
    public void UpgradeGuideFeedsAForemanInAMine()
    {
        // Five of food 1 and one foreman placed in manto 1.
        const string tables = "{\"food\": {\"main\": {\"1\": 5}}, \"foreman\": {\"main\": {\"1\": {\"id\": 1, \"mantoId\": 1}}}}";
        using var run = Run("{\"cowboy\": true, \"shortcutUpgradeCowboy\": true, \"tradeTab\": true}", tables, 15);

        var output = Play(run, "tap tradeTabBtn", "wait 2", "print", "tap mantoTabBtn", "wait 2", "tap cowboy", "wait 1",
            "tap cowboyListNode/hiredList/cowboy1/promoteBtn", "wait 1", "tap CowboyPromoteWindow/foodList/food1", "wait 1",
            "tap npcDialogBoxNode", "wait 2", "print", "tap promoteBtn", "wait 6");

        Assert.Contains("gesture -> points at EducationNode/mantoTabBtn", output);
        // The food picked in the promote window shows a count of 2, matching the 5 - 2 = 3 left
        // afterwards.
        Assert.Contains("countLabel \"x2\"", output);
        Assert.Contains("gesture -> points at CowboyPromoteWindow/CowboyPromoteNode/promoteBtn", output);
        Assert.Contains("StopGuideData 15", output);
        run.AssertGuideSaved(15);
        var tables2 = Tables(run);
        // Feeding raised foreman 1 from the default level to 2.
        Assert.Equal(2, (int)tables2["foreman"]["main"]["1"]["level"]);
        Assert.Equal(3, (int)tables2["food"]["main"]["1"]);
    }

    [Fact]
    public void StarGuideShowsAtTheMaxLevel()
    {
        // A foreman at level 5; guide 37 only shows in the promote window at that level.
        const string tables = "{\"foreman\": {\"main\": {\"1\": {\"id\": 1, \"mantoId\": 1, \"level\": 5}}}}";
        using var run = Run("{\"cowboy\": true}", tables, 37);

        var output = Play(run, "tap controlBtn", "wait 1", "tap cowboy", "wait 1", "tap cowboyListNode/hiredList/cowboy1/promoteBtn", "wait 2",
            "print", "tap npcDialogBoxNode", "wait 2", "print", "tap npcDialogBoxNode", "wait 6");

        // The promote window's printed state marks the star guide rather than the ordinary upgrade
        // guide.
        Assert.Contains("[status=promote] [guideStatus=none] [upgradeStarGuide=star]", output);
        Assert.Contains("dialogText \"Now feed it other cowboys to earn stars!", output);
        Assert.Contains("StopGuideData 37", output);
        run.AssertGuideSaved(37);
    }

    [Theory]
    [InlineData(2000000000, true)]
    [InlineData(0, false)]
    public void SuperTradeGuideFollowsOnlyASuperTrade(int superTradeEndTime, bool starts)
    {
        // The trade asks for 1 ore1, of which 5 are held, so the confirm tap can complete it in
        // both cases.
        string tables = "{\"object\": {\"main\": {\"ore1\": 5}}, \"trade\": {\"main\": {\"1\": {\"id\": 1, \"requestKey\": \"ore1\", " +
            "\"requestCount\": 1, \"rewardKey\": \"resourceGold\", \"rewardCount\": 100, \"superTradeEndTime\": " + superTradeEndTime + "}}}}";
        using var run = Run("{\"tradeTab\": true, \"exchange\": true}", tables, 604);

        var output = Play(run, "tap tradeTabBtn", "wait 3", "tap exchangeTab", "wait 1", "tap TradeCellNode/confirmButton", "waitfor npcDialogBoxNode 8",
            "wait 2", "print", "tap npcDialogBoxNode", "wait 6");

        // The dialog and the stop line both follow starts, so with 0 neither may appear.
        Assert.Equal(starts, output.Contains("dialogText \"A super trade done!"));
        Assert.Equal(starts, output.Contains("StopGuideData 604"));
        // A guide that never started has nothing saved to check.
        if (starts)
        {
            run.AssertGuideSaved(604);
        }
    }

    [Fact]
    public void LockedSystemsStartNoGuide()
    {
        // No pack for the card pack guide, the shop and decorations locked.
        using var run = Run("{\"weaponTab\": true, \"cowboy\": true}", "{}", 8, 602, 20);

        // Guides 8, 602 and 20 are all open, but with no pack and westShop and decoration locked
        // none of them has its trigger.
        var output = Play(run, "tap weaponTabBtn", "wait 2", "print");

        // The weapon page did open, so the missing guide layer is not just a missed tap.
        Assert.Contains("[page=weapon]", output);
        Assert.DoesNotContain("GuideNodeLayer", output);
    }

    [Fact]
    public void TierGuideExplainsTheUpgradeWindowOnce()
    {
        // Guide 630 is open and one foreman works in manto 1.
        using var run = Run("{\"cowboy\": true}", "{\"foreman\": {\"main\": {\"1\": {\"id\": 1, \"mantoId\": 1}}}}", 630);

        // The promote window is opened, closed and opened again on the same run.
        var output = Play(run, "tap controlBtn", "wait 1", "tap cowboy", "wait 1", "tap cowboyListNode/hiredList/cowboy1/promoteBtn", "wait 2", "print", "tap npcDialogBoxNode", "wait 2",
            "tap CowboyPromoteWindow/closeButton", "wait 1", "tap cowboyListNode/hiredList/cowboy1/promoteBtn", "wait 2", "print");

        // The tier dialog appears once over both openings, as the guide completes on the first.
        Assert.Single(Regex.Matches(output, "dialogText \"Feed your cowboy food"));
        run.AssertGuideSaved(630);
    }
}
