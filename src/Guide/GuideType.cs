/// <summary>
/// Ids of guides that other guides' triggers wait for.
/// </summary>
public enum GuideType
{
	GuideUnlockManto = 300,
}
