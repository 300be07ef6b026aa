/*
 * Runs the two furnace guides from the trade tab. Run seeds ore 1 and tradeTab as unlocked, 100
 * ore1 and 20 diamonds at user level 5, plus an optional fuse table. Every login here also taps
 * the trade tab and waits 3 seconds. The first test checks that the fuse cost 10 ore1 and the
 * speed-up 5 diamonds. The second starts with slot 0 holding complex 1 and checks that collecting
 * it gives one complex1 and sets the slot's complexId to 0.
 */
using System.Text.Json.Nodes;
using Xunit;

/// <summary>
/// The furnace guides: unlock and fuse with a speed-up (46), then collecting the material (310).
/// </summary>
public class FuseGuideTests
{
    static readonly JsonObject Settings = GameRun.SeededPlayerSettings;
    /// <summary>
    /// Both guides start on the trade tab, so the tap belongs to the shared login.
    /// </summary>
    static readonly string[] Login = GameRun.LoginCommands(10).Concat(new[] { "tap tradeTabBtn", "wait 3" }).ToArray();

    /// <summary>
    /// fuse, when given, becomes the server's fuse table; null leaves it out.
    /// </summary>
    static GameRun Run(int guideId, JsonObject fuse = null)
    {
        var tables = new JsonObject
        {
            ["guide"] = GameRun.GuidesComplete(guideId),
            ["unlockSystem"] = new JsonObject { ["ore"] = new JsonObject { ["1"] = true }, ["tradeTab"] = true },
            ["object"] = new JsonObject { ["main"] = new JsonObject { ["ore1"] = 100, ["diamond"] = 20 } },
        };
        if (fuse != null)
        {
            tables["fuse"] = fuse;
        }
        // User level 5 instead of the default 1.
        return new GameRun(Settings, GameRun.Seed(tables, 5));
    }

    [Fact]
    public void FuseGuideOpensTheFurnaceAndSpeedsUpAFuse()
    {
        using var run = Run(46);

        var output = run.Play(Login.Concat(new[] { "tap GuideNodeLayer/background", "wait 2", "print", "tap fuseButton", "wait 2",
            "tap GuideNodeLayer/background", "wait 2", "print", "tap FuseCellNode/fuseBtn", "wait 2", "print", "tap FuseSlotBtn", "wait 2",
            "print", "tap sureBtn", "wait 3" }).ToArray());

        Assert.Contains("gesture -> points at EducationNode/groundNode/tradeGroundNode/fuseNode/fuseButton", output);
        Assert.Contains("gesture -> points at EducationNode/tradeNode/list/FuseCellNode/fuseBtn", output);
        Assert.Contains("gesture -> points at EducationNode/subTopBar/tradeBar/slotListNode/slotList/FuseSlotBtn", output);
        // The speed-up asks 5 of the 20 seeded diamonds.
        Assert.Contains("costLabel \"Spend 5 Diamonds to finish now?\"", output);
        Assert.Contains("StopGuideData 46", output);
        run.AssertGuideSaved(46);
        var tables = run.Login(10001)["tables"];
        // 100 - 10 = 90 ore1 for the fuse and 20 - 5 = 15 diamonds for the speed-up.
        Assert.Equal(90, (int)tables["object"]["main"]["ore1"]);
        Assert.Equal(15, (int)tables["object"]["main"]["diamond"]);
    }

    [Fact]
    public void CollectGuideCollectsACompleteSlot()
    {
        // Slot 0 holds complex 1 with endTime 1, which the guide treats as ready to collect.
        var fuse = new JsonObject { ["main"] = new JsonObject { ["0"] = new JsonObject { ["complexId"] = 1, ["endTime"] = 1 } } };
        using var run = Run(310, fuse);

        var output = run.Play(Login.Concat(new[] { "print", "tap GuideNodeLayer/background", "wait 2", "print", "tap FuseSlotBtn", "wait 3" }).ToArray());

        Assert.Contains("dialogText \"Your complex material is ready.", output);
        Assert.Contains("FuseSlotBtn FuseSlotBtn \"Copper bar Collect!\"", output);
        Assert.Contains("StopGuideData 310", output);
        run.AssertGuideSaved(310);
        var tables = run.Login(10001)["tables"];
        Assert.Equal(1, (int)tables["object"]["main"]["complex1"]);
        // Collecting leaves slot 0 in place with complexId reset to 0.
        Assert.Equal(0, (int)tables["fuse"]["main"]["0"]["complexId"]);
    }
}
