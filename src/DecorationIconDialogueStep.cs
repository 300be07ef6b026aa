/*
 * Dialogue step that, after its text has shown, turns on the guide mask and moves the icon node of
 * decoration shop cell 1 on the weapon tab to the "21" sorting layer. StepComplete hides the mask
 * and returns that node to NGraphics.sortingLayer before calling the base.
 */
using FairyGUI;
using DG.Tweening;
using EducationUI;
public class DecorationIconDialogueStep : NPCDialogueStep 
{
	public DecorationIconDialogueStep()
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
			Common.ChangeGraphicsLayer(decorationShopCellNode.decorationIconNode.displayObject, "21");
		}
	}

	public override void StepComplete()
	{
		EducationNode educationNode = EducationNode.educationNode;
		educationNode.guideMask.visible = false;
		WeaponNode weaponNode = educationNode.GetChildByTabPage("weapon") as WeaponNode;
		// If this lookup returns null, only the mask is hidden, and the base completion still
		// runs.
		DecorationShopCellNode decorationShopCellNode = weaponNode.GetDecorationShopCellNode(1);
		if (decorationShopCellNode != null)
		{
			Common.ChangeGraphicsLayer(decorationShopCellNode.decorationIconNode.displayObject, FairyGUI.NGraphics.sortingLayer);
		}
		base.StepComplete();
	}

	public override void StepEnd()
	{
		if (EducationNode.educationNode != null)
		{
			EducationNode.educationNode.guideMask.visible = false;
		}
		base.StepEnd();
	}
}
