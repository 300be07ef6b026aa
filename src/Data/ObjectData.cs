/// <summary>
/// A count of one keyed object (an ore, points, an item).
/// </summary>
public class ObjectData
{
	public string key;
	public long count;

	public ObjectData(string key, long count)
	{
		this.key = key;
		this.count = count;
	}

	/// <summary>
	/// How many are missing to have needCount, 0 when there are enough.
	/// </summary>
	public long GetLackCount(long needCount)
	{
		return needCount > count ? needCount - count : 0;
	}
}
