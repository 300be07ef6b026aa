/*
 * Guide step that needs a TrialWindow as the top popup. It takes that window's guide trial cell
 * and the cell's guide touch node, blocks touch effects on the trial list and puts gestures on the
 * node. If the window, cell or node is missing, the step ends.
 */
using FairyGUI;
using DG.Tweening;
using EducationUI;
public class TouchTrialStageButtonStep : NPCGuideStep 
{
	public TouchTrialStageButtonStep()
	{
	}

	public override void StepPrepare()
	{
		base.StepPrepare();
		TrialWindow trialWindow = GetTopWindow() as TrialWindow;
		if (trialWindow == null)
		{
			base.StepEnd();
			return;
		}
		TrialUI.TrialCellNode guideTrialCellNode = trialWindow.GetGuideTrialCellNode();
		if (guideTrialCellNode == null)
		{
			base.StepEnd();
			return;
		}
		GObject guideTouchNode = guideTrialCellNode.guideTouchNode;
		if (guideTouchNode == null)
		{
			base.StepEnd();
			return;
		}
		this._mainList = trialWindow.mainNode.trialList;
		ForbiddenTouchEffect(this._mainList);
		SetGestures(guideTouchNode, guideTouchNode, null);
	}
}
