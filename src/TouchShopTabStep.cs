/*
 * Guide step that completes at once when the weapon page is already selected, and otherwise puts
 * gestures on the weapon tab button.
 */
using FairyGUI;
using DG.Tweening;
using EducationUI;
public class TouchShopTabStep : NPCGuideStep 
{
	public TouchShopTabStep()
	{
	}

	public override void StepProcess()
	{
		base.StepProcess();
		if (EducationNode.educationNode.page.selectedPage == "weapon")
		{
			this.StepComplete();
			return;
		}
		EduTabButton weaponTabBtn = EducationNode.educationNode.weaponTabBtn;
		SetGestures(weaponTabBtn, weaponTabBtn, null);
	}
}
