/*
 * Holds the player's id, name and level, read from a server dictionary.
 */
using System.Collections.Generic;

public class GameUserData
{
	public long userId;
	public string hashId;
	public string name;
	public int userLevel;

	public void ReloadData(Dictionary<string, object> data)
	{
		userId = data.intValue("userId", 0);
		// A missing hashId keeps its current value.
		hashId = data.stringValue("hashId", hashId);
		name = data.stringValue("name", string.Empty);
		userLevel = data.intValue("userLevel", 1);
	}
}
