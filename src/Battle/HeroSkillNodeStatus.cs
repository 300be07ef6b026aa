namespace Battle
{
	/// <summary>
	/// The hero skill button: no hero skill, charging, or ready to use.
	/// </summary>
	public enum HeroSkillNodeStatus
	{
		NULL,
		Charging,
		Ready
	}
}
