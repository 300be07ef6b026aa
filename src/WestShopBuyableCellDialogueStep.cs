/*
 * Dialogue step that, after its text has shown, turns on the guide mask and lifts western shop
 * cell 1 on the weapon tab to the "21" sorting layer. StepComplete hides the mask and returns the
 * cell to NGraphics.sortingLayer. StepEnd hides the mask only when the education node still
 * exists.
 */
using FairyGUI;
using DG.Tweening;
using EducationUI;
public class WestShopBuyableCellDialogueStep : NPCDialogueStep 
{
	public WestShopBuyableCellDialogueStep()
	{
	}

	public override void ShowTextEndEvent()
	{
		EducationNode educationNode = EducationNode.educationNode;
		educationNode.guideMask.visible = true;
		WeaponNode weaponNode = educationNode.GetChildByTabPage("weapon") as WeaponNode;
		WesternShopCellNode westShopCellNode = weaponNode.GetWestShopCellNode(1);
		// A null cell leaves the mask on without lifting anything.
		if (westShopCellNode != null)
		{
			Common.ChangeGraphicsLayer(westShopCellNode.displayObject, "21");
		}
	}

	public override void StepComplete()
	{
		EducationNode educationNode = EducationNode.educationNode;
		educationNode.guideMask.visible = false;
		WeaponNode weaponNode = educationNode.GetChildByTabPage("weapon") as WeaponNode;
		WesternShopCellNode westShopCellNode = weaponNode.GetWestShopCellNode(1);
		if (westShopCellNode != null)
		{
			Common.ChangeGraphicsLayer(westShopCellNode.displayObject, FairyGUI.NGraphics.sortingLayer);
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
