/*
 * Turns off bounce-back on the trade list and tweens its vertical scroll position to 450 over 0.5
 * seconds, with the scroll pane as the tween target. It then scrolls to an order trade.
 */
using DG.Tweening;
using EducationUI;
using FairyGUI;
using UnityEngine;

public class TouchOrder104Step : NPCDialogueStep
{
    public override void StepProcess()
    {
        base.StepProcess();

        var node = EducationNode.educationNode.tradeNode;
        node.list.scrollPane.bouncebackEffect = false;
        DOTween.To(() =>
            {
                return node.list.scrollPane.posY;
            },
            x =>
            {
                node.list.scrollPane.SetPosY(x, false);
            }, 450, 0.5f).SetTarget(node.list.scrollPane);

        ScrollToOrderTrade(1);
    }
}
