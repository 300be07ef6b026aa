/*
 * Plays the alliance screen as a player with guide 203 seeded complete and 80 of main resource 2,
 * then reads back what the server kept through a fresh login.
 */
using System.Text.Json.Nodes;
using Xunit;

public class AllianceTests
{
    [Fact]
    public void NameIsCheckedThenTheAllianceIsCreated()
    {
        var guideDone = new JsonObject { ["203"] = new JsonObject { ["id"] = 203, ["complete"] = true, ["completeCount"] = 1, ["isUpload"] = true } };
        using var run = new GameRun(GameRun.SeededPlayerSettings, GameRun.Seed(new JsonObject { ["guide"] = guideDone, ["resource"] = new JsonObject { ["main"] = new JsonObject { ["2"] = 80 } } }));

        var output = run.Play(GameRun.LoginCommands(10).Concat(new[] { "tap allianceBtn", "wait 1",
            "type nameInputLabel Gold", "tap createButton", "print",
            "type nameInputLabel Dick Digs", "tap createButton", "print", "tap sureBtn",
            "type nameInputLabel Goldrush Gang", "type desInputLabel We dig all day", "tap createButton", "wait 4", "print" }).ToArray());

        Assert.Contains("namePromptLabel \"The name must be 6 to 13 letters long.\"", output);
        Assert.Contains("AlertSurePopupWindow", output);
        var tables = run.Login(10001)["tables"];
        var alliance = tables["allianceUser"];
        Assert.True((long)alliance["allianceId"] > 0);
        Assert.Equal("Goldrush Gang", (string)alliance["alliance"]["name"]);
        // The 80 seeded and the 30 left mean that 50 of resource 2 went over the three tries at a
        // name.
        Assert.Equal(30, (int)tables["resource"]["main"]["2"]);
    }
}
