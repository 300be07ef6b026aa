public partial class ObjectKeyCount
{
	/// <summary>
	/// Stores the key and count as given, with no check.
	/// </summary>
	public ObjectKeyCount(string key, long count)
	{
		Key = key;
		Count = count;
	}
}
