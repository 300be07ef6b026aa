/*
 * Runs each forge guide from its own entry point into one shared forge script. Run seeds the
 * battle systems unlocked, chapter 1 stage 3, one foreman and three level 1 equipment entries: two
 * of type 0 and one of type 1. It leaves only the given guide open. Each test plays the login, its
 * entry taps and the Forge steps. AssertForged then checks the four gestures and the guide end,
 * and that equipment 1 reached level 2 by consuming equipment 2 while equipment 3 stayed.
 */
using System.Text.Json.Nodes;
using Xunit;

/// <summary>
/// The forge guides, each tried as a player from its trigger to its saved end: the first weapon
/// consumes the second and gains a level.
/// </summary>
public class ForgeGuideTests
{
    static readonly JsonObject Settings = GameRun.SeededPlayerSettings;
    /// <summary>
    /// An 8 second settle after the seeded login.
    /// </summary>
    static readonly string[] Login = GameRun.LoginCommands(8);
    /// <summary>
    /// Enters the adventure and taps through its guideTouchNode; shared by the tests that start
    /// from a stage.
    /// </summary>
    static readonly string[] OpenStage = { "tap battleTabBtn", "wait 1", "tap barBuildingBtn/icon", "wait 1", "tap list/pveBattle/bg", "wait 2",
        "tap PVEAdventureNode/guideTouchNode", "wait 2" };
    /// <summary>
    /// Forge steps common to all three guides: forge equipment 1, pick 2 as material, power up and
    /// close, printing after each step to record the gesture.
    /// </summary>
    static readonly string[] Forge = { "print", "tap equipment1/forgeButton", "wait 2", "print", "tap upgradeList/equipment2", "wait 1", "print",
        "tap powerUpBtn", "wait 3", "print", "tap ForgeNode/closeButton", "wait 4" };

    static GameRun Run(int guideId)
    {
        // Equipment 3 differs from 1 and 2 only by type, so the forge must leave it while it
        // consumes 2.
        var tables = JsonNode.Parse("{\"unlockSystem\": {\"battleTab\": true, \"pveBattle\": true, \"bag\": true}, \"pve\": {\"chapterId\": 1, \"stageId\": 3}, " +
            "\"foreman\": {\"main\": {\"1\": {\"id\": 1, \"mantoId\": 1}}}, \"equipment\": {\"main\": {\"1\": {\"id\": 1, \"type\": 0, \"level\": 1}, " +
            "\"2\": {\"id\": 2, \"type\": 0, \"level\": 1}, \"3\": {\"id\": 3, \"type\": 1, \"level\": 1}}}}").AsObject();
        tables["guide"] = GameRun.GuidesComplete(guideId);
        return new GameRun(Settings, GameRun.Seed(tables));
    }

    static void AssertForged(GameRun run, int guideId, string output)
    {
        Assert.Contains("gesture -> points at BattlePrepareEquipWindow/BattlePrepareEquipNode/list/equipment1/forgeButton", output);
        Assert.Contains("gesture -> points at ForgeWindow/ForgeNode/tipsNode/upgradeNode/upgradeList/equipment2", output);
        Assert.Contains("gesture -> points at ForgeWindow/ForgeNode/powerUpBtn", output);
        Assert.Contains("gesture -> points at ForgeWindow/ForgeNode/closeButton", output);
        // Checks the StopGuideData line in the output and the completed, uploaded guide on the
        // server.
        run.AssertGuideEnded(guideId, output);
        // Read through a fresh HTTP login, after the game has quit.
        var main = run.Login(10001)["tables"]["equipment"]["main"];
        Assert.Equal(2, (int)main["1"]["level"]);
        // Equipment 2 was used up as material; equipment 3, of the other type, was kept.
        Assert.Null(main["2"]);
        Assert.NotNull(main["3"]);
    }

    [Fact]
    public void TeamGuideForgesFromTheBattleTab()
    {
        using var run = Run(605);

        // Battle tab, equipment button, then two taps on the guide background to pass its dialogs
        // before the forge steps.
        var output = run.Play(Login.Concat(new[] { "tap battleTabBtn", "wait 2", "print", "tap equipmentButton", "wait 2", "print",
            "tap GuideNodeLayer/background", "wait 1", "tap GuideNodeLayer/background", "wait 2" }).Concat(Forge).ToArray());

        Assert.Contains("gesture -> points at EducationNode/battlePrepareNode/heroList/hero1/equipmentButton", output);
        Assert.Contains("dialogText \"Weapons and armor each have their own tab.", output);
        AssertForged(run, 605, output);
    }

    [Fact]
    public void QuickEntryGuideForgesBeforeTheDuel()
    {
        using var run = Run(600);

        // From the stage, upgradeBtn opens the upgrade window whose hero1 equipment button leads
        // to the forge.
        var output = run.Play(Login.Concat(OpenStage).Concat(new[] { "print", "tap upgradeBtn", "wait 2", "print", "tap hero1/equipmentButton",
            "wait 2" }).Concat(Forge).ToArray());

        Assert.Contains("gesture -> points at BattleTeamChooseWindow/BattleTeamChooseNode/upgradeBtn", output);
        Assert.Contains("gesture -> points at BattleUpgradeWindow/BattleUpgradeNode/heroList/hero1/equipmentButton", output);
        AssertForged(run, 600, output);
    }

    [Fact]
    public void BattleEndGuideForgesAfterTheThirdStage()
    {
        using var run = Run(GuideId.BattleEndDevelopCowboy);

        // The 30 second wait gives the duel time to end before confirmButton closes its result.
        var output = run.Play(Login.Concat(OpenStage).Concat(new[] { "tap duleBtn", "wait 30", "tap confirmButton", "wait 2", "print",
            "tap hero1/equipmentButton", "wait 2" }).Concat(Forge).ToArray());

        Assert.Contains("gesture -> points at BattleUpgradeWindow/BattleUpgradeNode/heroList/hero1/equipmentButton", output);
        AssertForged(run, GuideId.BattleEndDevelopCowboy, output);
    }
}
