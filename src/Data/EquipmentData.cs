/*
 * Reads one equipment piece from a server dictionary and writes it back under the same keys,
 * storing type as its int.
 */
using System.Collections.Generic;
using EquipmentForgeUI;

/// <summary>
/// One piece of the player's equipment.
/// </summary>
public class EquipmentData
{
	public int id;
	public EquipmentType type;
	public int level;

	public void ReloadData(Dictionary<string, object> data)
	{
		id = data.intValue("id", 0);
		type = (EquipmentType)data.intValue("type", 0);
		// A missing level starts at 1.
		level = data.intValue("level", 1);
	}

	public Dictionary<string, object> ToDictionary()
	{
		return new Dictionary<string, object> { { "id", id }, { "type", (int)type }, { "level", level } };
	}
}
