/*
 * Tests the start-up path from the loading screen into the main scene: entry as a guest or with a
 * sign-in, the rotating loading tips, the skip dialog that is shown only once, and the hot update
 * of asset bundles. Repeated Play calls on one GameRun act as successive game starts that share
 * saved state, which is how the next-start cases are checked. The hot-update test builds a
 * temporary CDN folder and serves it to two runs, one after the other.
 */
using System.Text.Json.Nodes;
using Xunit;

public class LoadingTests
{
    [Fact]
    public void GuestReachesTheMainScene()
    {
        using var run = new GameRun();

        // The 12-second wait gives loading time to reach MainScene.
        var output = run.Play("waitfor guestBtn", "print", "tap guestBtn", "wait 12");

        Assert.Contains("GButton guestBtn \"Play as guest\"", output);
        Assert.Contains("GTextField versionLabel \"v1.0.0\"", output);
        Assert.Contains("tapped LoadingNode/guestBtn", output);
        Assert.Contains("Scene loaded: MainScene", output);
    }

    [Fact]
    public void EachStartShowsTheNextTip()
    {
        using var run = new GameRun();

        // Two starts on the same run print different tips, so the tip position is kept from one
        // start to the next.
        var first = run.Play("waitfor loadingLabel", "print");
        var second = run.Play("waitfor loadingLabel", "print");

        Assert.Contains("loadingLabel \"Tip: upgrade your mines", first);
        Assert.Contains("loadingLabel \"Tip: foremen keep a mine", second);
    }

    [Fact]
    public void SignedInPlayerComesBackOnTheNextStart()
    {
        using var run = new GameRun();

        var first = run.Play("waitfor facebookConnectBtn", "tap facebookConnectBtn", "wait 8");
        // The second start only waits and prints. Reaching MainScene with no "tapped" line means
        // it signed in again without any input.
        var second = run.Play("waitfor EducationNode", "wait 2", "print");

        Assert.Contains("Scene loaded: MainScene", first);
        Assert.Contains("Scene loaded: MainScene", second);
        Assert.DoesNotContain("tapped", second);
    }

    [Fact]
    public void SkipDialogAsksOnceAndGoesOn()
    {
        using var run = new GameRun(new JsonObject { ["canSkipGuide"] = true });

        // canSkipGuide brings up the skip dialog after the guest login. Cancelling it still goes
        // on to MainScene, and the next start does not show it again.
        var first = run.Play("waitfor guestBtn", "tap guestBtn", "wait 12", "print", "tap cancelBtn", "wait 8");
        var second = run.Play("waitfor EducationNode", "wait 2", "print");

        Assert.Contains("测试跳过引导", first);
        Assert.Contains("Scene loaded: MainScene", first);
        Assert.DoesNotContain("测试跳过引导", second);
    }

    [Fact]
    public void HotUpdateLoadsChangedBundlesAndRetriesWithoutManifest()
    {
        var cdn = Directory.CreateTempSubdirectory("cdn").FullName;
        var hot = new JsonObject { ["supportHotUpdater"] = true };
        // The CDN folder is still empty, so the asset list cannot be fetched and the error text is
        // printed after okBtn. The using block disposes this run before the second one uses the
        // same folder.
        using (var run = new GameRun(hot, null, cdn))
        {
            Assert.Contains("Could not get the asset list", run.Play("waitfor okBtn", "tap okBtn", "wait 3", "print"));
        }
        Directory.CreateDirectory(Path.Combine(cdn, "Android"));
        // The list has one bundle name and hash per line, but only ui_education is served as a
        // file. The test expects only that bundle to be updated and written into the run's cache
        // with the served content.
        File.WriteAllText(Path.Combine(cdn, "Android", "Android"), "ui_common 3f1a9c\nui_education 99aa00\n");
        File.WriteAllText(Path.Combine(cdn, "Android", "ui_education"), "new bundle");
        using (var run = new GameRun(hot, null, cdn))
        {
            var output = run.Play("waitfor guestBtn", "tap guestBtn", "wait 12");

            Assert.Contains("update asset bundle: ui_education", output);
            Assert.DoesNotContain("update asset bundle: ui_common", output);
            Assert.Contains("Scene loaded: MainScene", output);
            Assert.Equal("new bundle", File.ReadAllText(Path.Combine(run.DataFolder, "cache", "AssetBundles", "ui_education")));
        }
    }
}
