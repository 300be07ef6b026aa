/*
 * Checks once, in StepPrepare, whether the guide's manto cell has its isGuideUnlocked flag set.
 * The step completes when the flag is false. Otherwise it stays in Prepare, and UpdateStatus moves
 * it on to StepProcess. A missing tab or cell ends the guide.
 */
using DG.Tweening;
using EducationUI;

/// <summary>
/// 等待解锁动画完成
/// </summary>
public class WaitUnlockAniStep : NPCGuideStep
{
    public WaitUnlockAniStep() : base()
    {
    }

    public override void StepPrepare()
    {
        base.StepPrepare();

        int mantoId = this.GuideConfig.Trigger.MantoId;
        // The same offset as the unlock steps: in the newbie guide, trigger id 4 checks manto 5.
        if (this.GuideConfig.GuideData.GuideConfig.Id == GuideId.NewbieGuide) mantoId++;
        MantoNode mantoNode = EducationNode.educationNode.GetChildByTabPage("manto") as MantoNode;
        if (mantoNode == null)
        {
            StepEnd();
            return;
        }

        MantoCellNode mantoCellNode = mantoNode.GetMantoCellNode(mantoId);
        if (mantoCellNode == null)
        {
            StepEnd();
            return;
        }

        // 如果解锁马托状态变成解锁，直接完成
        if (mantoCellNode.isGuideUnlocked == false)
        {
            StepComplete();
        }
    }
}
