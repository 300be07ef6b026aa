/// <summary>
/// Order requests waiting for the server, as bit flags.
/// </summary>
[System.Flags]
public enum OrderWebStatus
{
	None = 0,
}
