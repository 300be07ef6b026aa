/*
 * Registers every battle component class under its package URL. BattleWindow calls it after adding
 * the package and before creating BattleNode, so the node and its children are built as these
 * classes and BattleNode's casts of its children succeed.
 */
using FairyGUI;

namespace Battle
{
	public class BattleUIBinder
	{
		public static void BindAll()
		{
			UIObjectFactory.SetPackageItemExtension(BattleNode.URL, typeof(BattleNode));
			UIObjectFactory.SetPackageItemExtension(BattleGuideMaskNode.URL, typeof(BattleGuideMaskNode));
			UIObjectFactory.SetPackageItemExtension(LeftSwingNode.URL, typeof(LeftSwingNode));
			UIObjectFactory.SetPackageItemExtension(EquipmentSkillButtonNode.URL, typeof(EquipmentSkillButtonNode));
			UIObjectFactory.SetPackageItemExtension(EquipmentSkillNode.URL, typeof(EquipmentSkillNode));
			UIObjectFactory.SetPackageItemExtension(ShootAndSkillNode.URL, typeof(ShootAndSkillNode));
			UIObjectFactory.SetPackageItemExtension(HeroSkillNode.URL, typeof(HeroSkillNode));
		}
	}
}
