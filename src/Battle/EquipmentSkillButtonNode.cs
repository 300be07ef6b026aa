/*
 * Holds the weapon skill button, its first child, which BattleNode charges, grays and hides.
 */
using FairyGUI;

namespace Battle
{
	public class EquipmentSkillButtonNode : GComponent
	{
		public EquipmentSkillNode weaponNode;
		public const string URL = "ui://b4tt1e00eqbt";

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			weaponNode = (EquipmentSkillNode)GetChildAt(0);
		}
	}
}
