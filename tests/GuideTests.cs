/*
 * End-to-end tests that drive a GameRun with scripted command lists (tap, wait, print) and check
 * both the printed output and the guide table the server returns on a later login. Each test seeds
 * server tables, such as unlocked systems and finished guides, to decide which guide may start. It
 * then asserts on dialog text, gesture targets and the StopGuideData line. A second Play on the
 * same run shows whether a finished guide stays finished. The last test calls the handlers
 * directly: it closes and reopens the websocket to show that a guide completed offline stays
 * marked not uploaded until CheckUploadGuideData runs.
 */
using System.Text.Json.Nodes;
using GameHTTP;
using UnityEngine;
using Xunit;

public class GuideTests
{
    /// <summary>
    /// One settings instance, passed to each run in this class that uses seeded player settings.
    /// </summary>
    static readonly JsonObject Settings = GameRun.SeededPlayerSettings;

    /// <summary>
    /// Built once and put in front of each scripted Play, so every scenario starts only after the
    /// login steps have run.
    /// </summary>
    static readonly string[] Login = GameRun.LoginCommands(10);

    [Fact]
    public void TabGuideRunsToItsSavedEnd()
    {
        // Only tradeTab is unlocked and no guide table is seeded, so guide 30 has no record yet
        // and the first tap on the trade tab can start it.
        using var run = new GameRun(Settings, GameRun.Seed(new JsonObject { ["unlockSystem"] = new JsonObject { ["tradeTab"] = true } }));

        // The print after only 0.2 seconds catches the dialog while it is still partial. The tap
        // on the guide background brings out the full sentence, which the next print shows. The
        // long wait at the end gives the guide time to stop.
        var output = run.Play(Login.Concat(new[] { "tap tradeTabBtn", "wait 0.2", "print", "tap GuideNodeLayer/background", "print", "tap mantoTabBtn", "wait 2", "tap background", "wait 8", "print" }).ToArray());

        Assert.Contains("[page=trade]", output);
        // The closing quote makes this match only the truncated text, not the full sentence
        // checked below.
        Assert.Contains("dialogText \"This is the trading\"", output);
        Assert.Contains("tapped GuideNodeLayer/background", output);
        Assert.Contains("dialogText \"This is the trading post. Miners bring ore here.\"", output);
        Assert.Contains("StopGuideData 30", output);
        // A fresh login reads the server's copy, so complete and isUpload both being true shows
        // that the completion reached the server and was not only kept locally.
        var guide = run.Login(10001)["tables"]["guide"]["30"];
        Assert.True((bool)guide["complete"]);
        Assert.True((bool)guide["isUpload"]);

        // A second start on the same run: the scene loads, but no guide layer appears, so a
        // finished guide does not start again.
        var again = run.Play(Login.Concat(new[] { "tap tradeTabBtn", "wait 1", "print" }).ToArray());
        Assert.Contains("Scene loaded: MainScene", again);
        Assert.DoesNotContain("GuideNodeLayer", again);
    }

    [Fact]
    public void TabUnlockGuideShowsTheBattleTabThenEnds()
    {
        var unlocked = new JsonObject { ["tradeTab"] = true, ["battleTab"] = true, ["exchange"] = true };
        // Three systems are unlocked, and the guide table is taken from GuidesComplete(31); the
        // test still expects guide 31 itself to run and stop.
        using var run = new GameRun(Settings, GameRun.Seed(new JsonObject { ["unlockSystem"] = unlocked, ["guide"] = GameRun.GuidesComplete(31) }));

        var output = run.Play(Login.Concat(new[] { "tap tradeTabBtn", "wait 2", "print", "tap battleTabBtn", "wait 2", "print",
            "tap GuideNodeLayer/background", "wait 2", "tap GuideNodeLayer/background", "wait 2", "tap mantoTabBtn", "wait 1", "print" }).ToArray());

        Assert.Contains("gesture -> points at EducationNode/battleTabBtn", output);
        Assert.Contains("dialogText \"The battle tab is open!", output);
        Assert.Contains("StopGuideData 31", output);
        Assert.Contains("[page=manto]", output);
        run.AssertGuideSaved(31);
    }

    [Fact]
    public void ServerCompletionOverridesTheLocalStore()
    {
        // A record already complete and uploaded on the server is enough on its own to keep guide
        // 30 from starting.
        var done = new JsonObject { ["id"] = 30, ["complete"] = true, ["completeCount"] = 1, ["triggerCount"] = 1, ["isUpload"] = true };
        using var run = new GameRun(Settings, GameRun.Seed(new JsonObject { ["unlockSystem"] = new JsonObject { ["tradeTab"] = true }, ["guide"] = new JsonObject { ["30"] = done } }));

        var output = run.Play(Login.Concat(new[] { "tap tradeTabBtn", "wait 1", "print" }).ToArray());

        Assert.Contains("[page=trade]", output);
        Assert.DoesNotContain("GuideNodeLayer", output);
    }

    [Fact]
    public void LockedTabNeitherChangesNorTriggers()
    {
        // The run is unseeded, so the trade tab is not unlocked. The guest login needs the
        // 12-second wait before the tab can be tapped.
        using var run = new GameRun();

        var output = run.Play("waitfor guestBtn", "tap guestBtn", "wait 12", "tap tradeTabBtn", "wait 1", "print");

        // The page stays on manto, and no guide layer is built, so a locked tab does neither.
        Assert.Contains("[page=manto]", output);
        Assert.DoesNotContain("GuideNodeLayer", output);
    }

    [Fact]
    public void GestureStepWaitsForItsTarget()
    {
        // An empty seed leaves guide 203 open; the alliance button leads into it.
        using var run = new GameRun(Settings, GameRun.Seed(new JsonObject()));

        var output = run.Play(Login.Concat(new[] { "tap allianceBtn", "wait 3", "tap background", "wait 2", "print", "tap createButton", "print", "tap closeButton", "wait 8", "print" }).ToArray());

        Assert.Contains("gesture -> points at AllianceCreateWindow/AllianceCreateNode/closeButton", output);
        // The output is cut from the first gesture toward closeButton onward, with carriage
        // returns removed, so the "\n" match does not depend on line endings. A tap on the guide
        // background must then be logged after that gesture.
        Assert.Contains("tapped GuideNodeLayer/background\n", output.Replace("\r", "").Substring(output.IndexOf("points at AllianceCreateWindow")));
        Assert.Contains("StopGuideData 203", output);
        Assert.True((bool)run.Login(10001)["tables"]["guide"]["203"]["complete"]);
    }

    [Fact]
    public void FailedUploadIsSentAtTheNextCheck()
    {
        // No settings are given. LoginHere logs in inside the test process, so the DataHandler and
        // WebSocketManager singletons can be called directly below.
        using var run = new GameRun(null, GameRun.Seed(new JsonObject()));
        run.LoginHere(10001);
        var guides = DataHandler<GuideDataHandler>.Instance;
        // The socket is closed first, so the save below cannot upload.
        WebSocketManager.Instance.Close();

        guides.ConstraintSaveGuideData(30, 1);

        // Locally the guide is complete but not uploaded, and the server has no guide table at
        // all.
        Assert.True(guides.GetGuideData(30).boolValue("complete"));
        Assert.False(guides.GetGuideData(30).boolValue("isUpload"));
        Assert.Null(run.Login(10001)["tables"]["guide"]);
        bool opened = false;
        // The handler is registered before Open, so the Opened notification cannot be missed;
        // RunUntil then pumps frames until it sets the flag.
        GameLib.NotificationCenter.NotificationCenter.Default.Register("Opened", "test", msg => opened = true);
        WebSocketManager.Instance.Open();
        Player.RunUntil(() => opened);
        // Once the socket is open again, this check resends the pending record.
        guides.CheckUploadGuideData();
        // The handler is removed under its "test" owner, so it does not stay on the shared Default
        // center.
        GameLib.NotificationCenter.NotificationCenter.Default.RemoveRegister("test");
        // The ?. chain yields null until the record exists, and the cast to bool? then compares
        // false instead of throwing. Polling stops at the limit of 5.
        Assert.True(Player.RunUntil(() => (bool?)run.Login(10001)["tables"]["guide"]?["30"]?["isUpload"] == true, 5));
        Assert.True(guides.GetGuideData(30).boolValue("isUpload"));
    }
}
