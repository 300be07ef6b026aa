namespace EducationUI
{
	/// <summary>
	/// The pages of the battle tab: the team, or the list of battles (opened by the bar building).
	/// </summary>
	public enum BattlePrepareNodeTab
	{
		Team,
		BattleEntrance
	}
}
