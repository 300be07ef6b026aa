/// <summary>
/// A yes/no flag of the server's data.
/// </summary>
public enum Bool
{
	FALSE = 0,
	TRUE = 1,
}
