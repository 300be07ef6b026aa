/*
 * Dialogue step that, after its text has shown, turns on the guide mask and moves the info node of
 * decoration shop cell 1 on the weapon tab to the "21" sorting layer. StepComplete hides the mask
 * and restores that node to NGraphics.sortingLayer before calling the base.
 */
using FairyGUI;
using DG.Tweening;
using EducationUI;
public class DecorationEffectDialogueStep : NPCDialogueStep 
{
	public DecorationEffectDialogueStep()
	{
	}

	public override void ShowTextEndEvent()
	{
		EducationNode educationNode = EducationNode.educationNode;
		educationNode.guideMask.visible = true;
		WeaponNode weaponNode = educationNode.GetChildByTabPage("weapon") as WeaponNode;
		DecorationShopCellNode decorationShopCellNode = weaponNode.GetDecorationShopCellNode(1);
		if (decorationShopCellNode != null)
		{
			Common.ChangeGraphicsLayer(decorationShopCellNode.decorationInfoNode.displayObject, "21");
		}
	}

	public override void StepComplete()
	{
		EducationNode educationNode = EducationNode.educationNode;
		educationNode.guideMask.visible = false;
		WeaponNode weaponNode = educationNode.GetChildByTabPage("weapon") as WeaponNode;
		DecorationShopCellNode decorationShopCellNode = weaponNode.GetDecorationShopCellNode(1);
		if (decorationShopCellNode != null)
		{
			Common.ChangeGraphicsLayer(decorationShopCellNode.decorationInfoNode.displayObject, FairyGUI.NGraphics.sortingLayer);
		}
		base.StepComplete();
	}

	public override void StepEnd()
	{
		// Unlike the other two methods, StepEnd tolerates a missing education node and only clears
		// the mask.
		if (EducationNode.educationNode != null)
		{
			EducationNode.educationNode.guideMask.visible = false;
		}
		base.StepEnd();
	}
}
