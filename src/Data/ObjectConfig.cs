/// <summary>
/// An object by its key, with the player's count of it (numerableInst).
/// </summary>
public class ObjectConfig
{
	public string Key;

	public ObjectConfig(string key)
	{
		Key = key;
	}

	public ObjectData numerableInst
	{
		get { return DataHandler<ObjectDataHandler>.Instance.GetCacheData(Key); }
	}
}
