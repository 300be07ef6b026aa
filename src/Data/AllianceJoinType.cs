/// <summary>
/// Who may join an alliance: anyone, those the alliance accepts, or no one.
/// </summary>
public enum AllianceJoinType
{
	Join,
	Apply,
	Closed,
}
