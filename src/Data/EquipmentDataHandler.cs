using System.Collections.Generic;
using EquipmentForgeUI;

/// <summary>
/// The player's equipment (table "equipment": {"main": {id: {"id", "type", "level"}}}). Forging one
/// consumes others of its kind; each consumed piece raises its level by one.
/// </summary>
public class EquipmentDataHandler : DataHandler<EquipmentDataHandler>
{
	readonly List<EquipmentData> _equipments = new List<EquipmentData>();

	protected override void OnInit()
	{
		_tableName = "equipment";
	}

	public override void CleanCacheData()
	{
		_equipments.Clear();
	}

	protected override void OnLoadUserData()
	{
		_equipments.Clear();
		foreach (var pair in _userData.dictionaryValue("main", new Dictionary<string, object>()))
		{
			var data = new EquipmentData();
			data.ReloadData(ObjectConvert.toDictionary(pair.Value));
			_equipments.Add(data);
		}
		_equipments.Sort((a, b) => a.id.CompareTo(b.id));
	}

	public List<EquipmentData> GetEquipments(EquipmentType type)
	{
		return _equipments.FindAll(e => e.type == type);
	}

	/// <summary>
	/// What the equipment can consume when forged: the others of its kind.
	/// </summary>
	public List<EquipmentData> GetConsumeEquipments(EquipmentData equipment)
	{
		return _equipments.FindAll(e => e.type == equipment.type && e.id != equipment.id);
	}

	public void Forge(EquipmentData equipment, List<EquipmentData> consumes)
	{
		int count = _equipments.RemoveAll(e => e != equipment && consumes.Contains(e));
		if (count == 0)
		{
			return;
		}
		equipment.level += count;
		var main = new Dictionary<string, object>();
		foreach (var data in _equipments)
		{
			main[data.id.ToString()] = data.ToDictionary();
		}
		SetUserData("main", main, true);
	}
}
