/*
 * Turns off bounce-back on the trade list, tweens its vertical scroll to 450 over 0.5 seconds, and
 * then scrolls to an order trade. Touch events are refused.
 */
using DG.Tweening;
using EducationUI;
using FairyGUI;
using UnityEngine;

public class TouchOrderDialogueStep : NPCDialogueStep
{
    public override void StepProcess()
    {
        base.StepProcess();

        var node = EducationNode.educationNode.tradeNode;
        node.list.scrollPane.bouncebackEffect = false;
        // The getter reads the live position on each update, and the setter moves the pane
        // directly, so the tween starts from wherever the list currently is.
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

    public override bool CanTouchEvent()
    {
        return false;
    }
}
