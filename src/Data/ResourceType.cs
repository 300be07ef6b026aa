/// <summary>
/// Resource ids of resource.json.
/// </summary>
public static class ResourceType
{
	public const int RICH = 1;
	public const int EXP = 3;
}
