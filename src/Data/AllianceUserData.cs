using System.Collections.Generic;

/// <summary>
/// The player's membership: the alliance it belongs to, 0 for none.
/// </summary>
public class AllianceUserData
{
	public long AllianceId;

	public void ReloadData(Dictionary<string, object> data)
	{
		AllianceId = data.intValue("allianceId", 0);
	}
}
