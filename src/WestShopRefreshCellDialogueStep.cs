/*
 * Dialogue step that, after its text has shown, turns on the guide mask and lifts the weapon tab's
 * western shop refresh node to the "21" sorting layer. StepComplete hides the mask and returns
 * that node to NGraphics.sortingLayer. StepEnd only hides the mask, and only if the education node
 * exists.
 */
using FairyGUI;
using DG.Tweening;
using EducationUI;
public class WestShopRefreshCellDialogueStep : NPCDialogueStep 
{
	public WestShopRefreshCellDialogueStep()
	{
	}

	public override void ShowTextEndEvent()
	{
		EducationNode educationNode = EducationNode.educationNode;
		educationNode.guideMask.visible = true;
		WeaponNode weaponNode = educationNode.GetChildByTabPage("weapon") as WeaponNode;
		WesternShopRefreshNode westShopRefreshNode = weaponNode.GetWestShopRefreshNode();
		if (westShopRefreshNode != null)
		{
			Common.ChangeGraphicsLayer(westShopRefreshNode.displayObject, "21");
		}
	}

	public override void StepComplete()
	{
		EducationNode educationNode = EducationNode.educationNode;
		educationNode.guideMask.visible = false;
		WeaponNode weaponNode = educationNode.GetChildByTabPage("weapon") as WeaponNode;
		WesternShopRefreshNode westShopRefreshNode = weaponNode.GetWestShopRefreshNode();
		// The refresh node is looked up again rather than kept from ShowTextEndEvent, so a null
		// result here skips the restore.
		if (westShopRefreshNode != null)
		{
			Common.ChangeGraphicsLayer(westShopRefreshNode.displayObject, FairyGUI.NGraphics.sortingLayer);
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
