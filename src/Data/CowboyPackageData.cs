using System.Collections.Generic;

/// <summary>
/// A kind of cowboy card pack: how many the player holds, and the pieces one gives (piece id to
/// count).
/// </summary>
public class CowboyPackageData
{
	public int Id;
	public string Type;
	public int Count;
	public Dictionary<string, object> Pieces;
}
