/*
 * Guide step that scrolls the battle prepare list to centre the Trial rank cell, then flags that
 * cell with guidePlayUnlockAni and plays its league unlock animation. The step completes when the
 * animation's callback runs, and ends instead if the cell is missing after the scroll.
 */
using FairyGUI;
using DG.Tweening;
using EducationUI;
public class WaitUnlockTrialAnimationStep : NPCGuideStep 
{
	public WaitUnlockTrialAnimationStep()
	{
	}

	public override void StepPrepare()
	{
		base.StepPrepare();
		EducationUI.BattlePrepareNode battlePrepareNode = EducationNode.educationNode.battlePrepareNode;
		battlePrepareNode.ScrollToCentre(BattleModeType.Trial, delegate
		{
			BattleRankCellNode battleRankCellNode = battlePrepareNode.getBattleRankCellNode(BattleModeType.Trial);
			if (battleRankCellNode == null)
			{
				base.StepEnd();
				return;
			}
			battleRankCellNode.guidePlayUnlockAni = true;
			battleRankCellNode.playLeagueUnlockAnimation(delegate
			{
				this.StepComplete();
			});
		});
	}
}
