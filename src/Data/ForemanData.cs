/*
 * Holds one foreman loaded from and saved to the same five keys, with read-only properties over
 * the fields; his max level comes from the food handler's level-up table.
 */
using System.Collections.Generic;

public class ForemanData
{
	public int id;
	public int mantoId;
	public int grade;
	public int level;
	/// <summary>
	/// When the foreman last used his skill (server seconds), 0 when ready.
	/// </summary>
	public int skillTime;

	public int Id
	{
		get { return id; }
	}

	public int MantoId
	{
		get { return mantoId; }
	}

	public int Grade
	{
		get { return grade; }
	}

	public int Level
	{
		get { return level; }
	}

	public bool IsMaxLevel
	{
		// Max once GetLevelUpExp returns 0: a table of 3 entries makes level 4 and above max.
		get { return DataHandler<FoodDataHandler>.Instance.GetLevelUpExp(level) <= 0; }
	}

	public void ReloadData(Dictionary<string, object> data)
	{
		id = data.intValue("id", 0);
		mantoId = data.intValue("mantoId", 0);
		grade = data.intValue("grade", 1);
		level = data.intValue("level", 1);
		skillTime = data.intValue("skillTime", 0);
	}

	public Dictionary<string, object> ToDictionary()
	{
		return new Dictionary<string, object> { { "id", id }, { "mantoId", mantoId }, { "grade", grade }, { "level", level }, { "skillTime", skillTime } };
	}
}
