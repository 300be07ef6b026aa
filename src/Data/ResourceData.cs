/// <summary>
/// The player's amount of one resource (gold, dollars, experience).
/// </summary>
public class ResourceData
{
	public int Id;
	public string Key;
	public long Count;

	public long ShowCount
	{
		get { return Count; }
	}
}
