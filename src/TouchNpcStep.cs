/*
 * Guide step that first closes the entry combo box through its control button handler if it is
 * shown, then puts gestures on the trade ground's fuse button.
 */
using FairyGUI;
using DG.Tweening;
using EducationUI;
public class TouchNpcStep : NPCGuideStep 
{
	public TouchNpcStep()
	{
	}

	public override void StepProcess()
	{
		base.StepProcess();
		if (EducationNode.educationNode.entryComboxBox.state == BoxState.show)
		{
			EducationNode.educationNode.entryComboxBox.controlBtnEvent();
		}
		GObject fuseButton = EducationNode.educationNode.groundNode.tradeGroundNode.fuseNode.fuseButton;
		SetGestures(fuseButton, fuseButton, null);
	}
}
