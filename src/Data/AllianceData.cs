/*
 * Fills an alliance's fields from a server dictionary and uses defaults for missing keys.
 */
using System.Collections.Generic;

/// <summary>
/// An alliance as the server gives it.
/// </summary>
public class AllianceData
{
	public long AllianceId;
	public string Name;
	public string Desc;
	public int SymbolIconId;
	public AllianceJoinType JoinType;
	public int MinLevel;
	public long TotalContribution;

	public void ReloadData(Dictionary<string, object> data)
	{
		long number;
		// The id and the contribution are read as long through TryGetLong and fall back to 0 when
		// the value is missing or cannot be converted.
		AllianceId = ObjectConvert.TryGetLong(data.objectValue("allianceId"), out number) ? number : 0;
		Name = data.stringValue("name", string.Empty);
		Desc = data.stringValue("desc", string.Empty);
		SymbolIconId = data.intValue("symbol", 1);
		JoinType = (AllianceJoinType)data.intValue("joinType", 0);
		MinLevel = data.intValue("minLevel", 1);
		TotalContribution = ObjectConvert.TryGetLong(data.objectValue("totalContribution"), out number) ? number : 0;
	}
}
