/*
 * Tests for helper singletons and one UI path: the server-midnight notification from NTPManger,
 * the share button, the web text and texture loaders, and invite reward statuses. Most tests log
 * in inside the test process with LoginHere, call the singletons directly and pump frames with
 * Player.RunUntil until callbacks arrive. Counters captured by lambdas record how many times each
 * callback ran.
 */
using System.Text.Json.Nodes;
using GameHTTP;
using GameLib.NotificationCenter;
using UnityEngine;
using Xunit;

public class HelperTests
{
    [Fact]
    public void PassZeroTimeIsPostedOnceAtServerMidnight()
    {
        using var run = new GameRun(null, GameRun.Seed(new JsonObject()));
        run.LoginHere(10001);
        var ntp = NTPManger.Instance;
        // The midnight stamp is read before the clock is moved, so it can be compared afterward.
        int midnight = ntp.ZeroTimeStamp;
        int posts = 0;
        NotificationCenter.Default.Register(NTPNotification.PassZeroTime, "test", msg => posts++);

        // Two before midnight M, the stamp is still M. Once time passes M, the notification should
        // fire and the stamp should move to M + DayTicks.
        ntp.ServerTime = midnight - 2;
        Assert.Equal(midnight, ntp.ZeroTimeStamp);
        // The test waits up to 15 for the first post. It then runs two more with a condition that
        // is never true, so any second post would be counted.
        Player.RunUntil(() => posts > 0, 15);
        Player.RunUntil(() => false, 2);

        // Removed before the asserts, so a failing assert does not leave the handler registered.
        NotificationCenter.Default.RemoveRegister(NTPNotification.PassZeroTime, "test", null);
        Assert.Equal(1, posts);
        Assert.Equal(midnight + NTPManger.DayTicks, ntp.ZeroTimeStamp);
    }

    [Fact]
    public void ShareButtonSharesTheServersAddress()
    {
        using var run = new GameRun(new JsonObject { ["canSkipGuide"] = true });

        // The share result goes to shared/shared.txt under the run's data folder, which is read
        // below.
        run.Play("waitfor guestBtn", "tap guestBtn", "wait 12", "tap okBtn", "wait 8", "tap fbShareRewardBtn");

        var shared = File.ReadAllText(Path.Combine(run.DataFolder, "shared", "shared.txt"));
        // The shared text must carry the local server's download address on this run's port.
        Assert.Contains("http://127.0.0.1:" + run.Port + "/download", shared);
    }

    [Fact]
    public void WebLoadsGiveTextAndTexturesOrNull()
    {
        // A temporary folder, passed to the run as its third argument; the test then fetches its
        // files under /cdn/ on the run's port.
        var cdn = Directory.CreateTempSubdirectory("cdn").FullName;
        File.WriteAllText(Path.Combine(cdn, "a.json"), "{\"x\":1}");
        var png = new byte[32];
        new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G', 13, 10, 26, 10, 0, 0, 0, 13, (byte)'I', (byte)'H', (byte)'D', (byte)'R', 0, 0, 0, 3, 0, 0, 0, 2 }.CopyTo(png, 0);
        File.WriteAllBytes(Path.Combine(cdn, "p.png"), png);
        using var run = new GameRun(null, GameRun.Seed(new JsonObject()), cdn);
        run.LoginHere(10001);
        var url = "http://127.0.0.1:" + run.Port + "/cdn/";
        // missing starts as "unset", so Assert.Null proves that the callback ran and passed null.
        // The answers counter lets RunUntil wait for all three callbacks.
        object text = null, texture = null, missing = "unset";
        int answers = 0;

        WWWGetJsonTextHelper.LoadJsonText(url + "a.json", result => { text = result; answers++; });
        WWWLoadTextureHelper.LoadTexture(url + "p.png", result => { texture = result; answers++; });
        // A request to port 1 on loopback, which the test expects to fail with a null result.
        WWWGetJsonTextHelper.LoadJsonText("http://127.0.0.1:1/none.json", result => { missing = result; answers++; });
        Player.RunUntil(() => answers == 3);

        Assert.Equal("{\"x\":1}", text);
        Assert.Equal(3, ((Texture2D)texture).width);
        Assert.Null(missing);
    }

    [Fact]
    public void InviteRewardsFollowTheInviteCount()
    {
        // Seeds inviteCount 3 and a "2" entry with count 1. The three items are expected to be
        // claimable, already claimed and not yet reachable, in that order. The third item's
        // description also mentions 5.
        var tables = new JsonObject { ["inviteFriends"] = new JsonObject { ["inviteCount"] = 3, ["main"] = new JsonObject { ["2"] = new JsonObject { ["count"] = 1 } } } };
        using var run = new GameRun(null, GameRun.Seed(tables));
        run.LoginHere(10001);
        var items = DataHandler<InviteFriendsDataHandler>.Instance.ItemDatas;

        Assert.Equal(InviteFriendsItemRewardStatus.CanGet, items[0].CanGetReward);
        Assert.Equal(InviteFriendsItemRewardStatus.Got, items[1].CanGetReward);
        Assert.Equal(InviteFriendsItemRewardStatus.CanNotGet, items[2].CanGetReward);
        Assert.Contains("5", items[2].Desc);
    }
}
