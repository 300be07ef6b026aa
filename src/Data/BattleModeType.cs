/// <summary>
/// The kinds of battle that the battle tab lists.
/// </summary>
public enum BattleModeType
{
	PVE,
	League,
	CupRank,
	Trial,
	Raid
}
