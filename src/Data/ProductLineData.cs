/// <summary>
/// Ore that a working mine has dug and that waits to be collected.
/// </summary>
public class ProductLineData
{
	public int ConfigId;
	public string Key;
	public long ProductCount;
}
