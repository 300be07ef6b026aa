using System.Collections.Generic;

/// <summary>
/// The player's speed-up props (table "speedUpProps": {"main": {propId: count}}).
/// </summary>
public class SpeedUpPropsDataHandler : DataHandler<SpeedUpPropsDataHandler>
{
	protected override void OnInit()
	{
		_tableName = "speedUpProps";
	}

	/// <summary>
	/// The ids of the props the player holds; null before the table is there.
	/// </summary>
	public List<int> GetRecoverDataListWithCount()
	{
		var main = _userData.dictionaryValue("main", null);
		if (main == null)
		{
			return null;
		}
		var list = new List<int>();
		foreach (var pair in main)
		{
			if (ObjectConvert.toInt(pair.Value) > 0)
			{
				list.Add(ObjectConvert.toInt(pair.Key));
			}
		}
		return list;
	}
}
