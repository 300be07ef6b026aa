/*
 * Guide step whose StepPrepare sets the GuideTouchTrialStageStep user default to false, then
 * points gestures at the background of the Trial rank cell in the battle prepare list. A missing
 * cell or background ends the step instead.
 */
using FairyGUI;
using DG.Tweening;
using EducationUI;
public class TouchTrialButtonStep : NPCGuideStep 
{
	public TouchTrialButtonStep()
	{
	}

	public override void StepPrepare()
	{
		base.StepPrepare();
		Common.SetBoolToUserDefaults(false, "GuideTouchTrialStageStep");
		EducationUI.BattlePrepareNode battlePrepareNode = EducationNode.educationNode.battlePrepareNode;
		BattleRankCellNode battleRankCellNode = battlePrepareNode.getBattleRankCellNode(BattleModeType.Trial);
		if (battleRankCellNode == null)
		{
			base.StepEnd();
			return;
		}
		GObject bg = battleRankCellNode.bg;
		if (bg == null)
		{
			base.StepEnd();
			return;
		}
		this._mainList = battlePrepareNode.list;
		ForbiddenTouchEffect(this._mainList);
		SetGestures(bg, bg, null);
	}
}
