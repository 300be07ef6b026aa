/*
 * Checks that DescLabelNode lets its scroll pane be dragged only when the text is taller than the
 * node, and that setting short text turns dragging off and scrolls back to the top.
 */
using MantoRewardUI;
using Xunit;

public class MantoRewardTests
{
    [Fact]
    public void OnlyADescriptionTallerThanTheNodeScrolls()
    {
        SettingManager.Instance.AddCommonPackage();
        var node = DescLabelNode.CreateInstance();

        node.SetDesc(string.Join("\n", Enumerable.Range(1, 24).Select(i => "Reward line " + i)));
        Assert.True(node.scrollPane.touchEffect);

        node.scrollPane.SetPosY(300);
        node.SetDesc("Gold x100");
        Assert.False(node.scrollPane.touchEffect);
        Assert.Equal(0, node.scrollPane.posY);
    }
}
