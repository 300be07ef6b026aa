/*
 * A button that carries the weapon skill's state, read and set by BattleNode.
 */
using FairyGUI;

namespace Battle
{
	public class EquipmentSkillNode : GButton
	{
		public EquipmentSkillNodeStatus status;
		public const string URL = "ui://b4tt1e00eqsk";
	}
}
