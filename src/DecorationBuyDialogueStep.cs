/*
 * Dialogue step that, once its text has shown, turns on the guide mask and moves the buy button
 * and limit label of decoration shop cell 1 on the weapon tab to the "21" sorting layer.
 * StepComplete hides the mask and puts both back on NGraphics.sortingLayer before the base
 * completion. StepEnd only hides the mask, and only if the education node exists.
 */
using FairyGUI;
using DG.Tweening;
using EducationUI;
public class DecorationBuyDialogueStep : NPCDialogueStep 
{
	public DecorationBuyDialogueStep()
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
			Common.ChangeGraphicsLayer(decorationShopCellNode.buyButton.displayObject, "21");
			// The label's mesh renderer is set directly rather than through ChangeGraphicsLayer,
			// so StepComplete must revert both in the same two ways.
			decorationShopCellNode.limitLabel.displayObject.graphics.meshRenderer.sortingLayerName = "21";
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
			Common.ChangeGraphicsLayer(decorationShopCellNode.buyButton.displayObject, FairyGUI.NGraphics.sortingLayer);
			decorationShopCellNode.limitLabel.displayObject.graphics.meshRenderer.sortingLayerName = FairyGUI.NGraphics.sortingLayer;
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
