namespace Battle
{
	/// <summary>
	/// The weapon skill button: no weapon skill in the team, charging, or ready to use.
	/// </summary>
	public enum EquipmentSkillNodeStatus
	{
		NULL,
		Charging,
		Ready
	}
}
