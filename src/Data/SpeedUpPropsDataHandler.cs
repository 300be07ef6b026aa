using System.Collections.Generic;

/// <summary>
/// The player's speed-up props (table "speedUpProps": {"main": {propId: count}}).
/// </summary>
public class SpeedUpPropsDataHandler : DataHandler<SpeedUpPropsDataHandler>
{
	public const string DataReload = "SpeedUpPropsDataReload";

	protected override void OnInit()
	{
		_tableName = "speedUpProps";
	}

	public int GetCount(int propsId)
	{
		var main = _userData.dictionaryValue("main", null);
		return main == null ? 0 : main.intValue(propsId.ToString(), 0);
	}

	/// <summary>
	/// Spends one prop: every working mine digs one ore more. False when the player has none.
	/// </summary>
	public bool UseProps(int propsId)
	{
		int count = GetCount(propsId);
		if (count <= 0)
		{
			return false;
		}
		var main = _userData.dictionaryValue("main", null);
		main[propsId.ToString()] = count - 1;
		SetUserData("main", main, true);
		foreach (var manto in DataHandler<MantoDataHandler>.Instance.ActivatedMantoDatas)
		{
			DataHandler<MantoDataHandler>.Instance.ProduceOre(manto.id);
		}
		GameLib.NotificationCenter.NotificationCenter.Default.Post(DataReload, this, null);
		return true;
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
