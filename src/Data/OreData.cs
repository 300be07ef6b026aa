/// <summary>
/// The ore that a mine digs.
/// </summary>
public class OreData
{
	public ObjectConfig GetObjectData { get; private set; }

	public OreData(string oreKey)
	{
		GetObjectData = ConfigHandler<ObjectDataHandler>.Instance.GetObjectConfig(oreKey);
	}
}
