/// <summary>
/// Resource ids of resource.json.
/// </summary>
public static class ResourceId
{
	public const int BaseCoin = 1;
	public const int Exp = 3;
}
