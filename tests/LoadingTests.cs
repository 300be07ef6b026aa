using System.Text.Json.Nodes;
using Xunit;

public class LoadingTests
{
    [Fact]
    public void GuestReachesTheMainScene()
    {
        using var run = new GameRun();

        var output = run.Play("wait 6", "print", "tap guestBtn", "wait 8");

        Assert.Contains("GButton guestBtn \"Play as guest\"", output);
        Assert.Contains("GTextField versionLabel \"v1.0.0\"", output);
        Assert.Contains("tapped LoadingNode/guestBtn", output);
        Assert.Contains("Scene loaded: MainScene", output);
    }
}
