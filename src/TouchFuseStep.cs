/*
 * Guide step that puts gestures on the fuse button of the trade tab's fuse cell for the configured
 * ComplexId and blocks touch effects on the trade list.
 */
using FairyGUI;
using DG.Tweening;
using EducationUI;
public class TouchFuseStep : NPCGuideStep 
{
	public TouchFuseStep()
	{
	}

	public override void StepProcess()
	{
		base.StepProcess();
		int complexId = base.GuideConfig.Trigger.ComplexId;
		TradeNode tradeNode = EducationNode.educationNode.GetChildByTabPage("trade") as TradeNode;
		FuseCellNode fuseCellNode = tradeNode.GetFuseCellNode(complexId);
		GObject fuseBtn = fuseCellNode.fuseBtn;
		SetGestures(fuseBtn, fuseBtn, null);
		this._mainList = tradeNode.list;
		ForbiddenTouchEffect(this._mainList);
	}
}
