namespace EquipmentForgeUI
{
	/// <summary>
	/// The kinds of equipment, one tab each in the team's equipment.
	/// </summary>
	public enum EquipmentType
	{
		Weapon,
		Armor
	}
}
