/// <summary>
/// What a setting row of the alliance screen sets: the join type, the level needed to join, or
/// (shown only) the trophies.
/// </summary>
public enum AllianceSetType
{
	Join,
	NeedLevel,
	NeedTrophies,
}
