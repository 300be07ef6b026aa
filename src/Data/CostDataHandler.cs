using Google.Protobuf.Collections;
using UnityEngine;

/// <summary>
/// The cost lists of cost.bytes, by cost id.
/// </summary>
public class CostDataHandler : ConfigHandler<CostDataHandler>
{
	CostConfigRoot _configRoot;

	protected override void OnInit()
	{
		_configRelativeURL = "cost.bytes";
		isProtobuf = true;
	}

	protected override void OnLoadConfig(TextAsset textAsset)
	{
		base.OnLoadConfig(textAsset);
		_configRoot = CostConfigRoot.Parser.ParseFrom(textAsset.bytes);
	}

	/// <summary>
	/// The costs of the id; empty for an unknown id.
	/// </summary>
	public RepeatedField<ObjectKeyCount> GetCostRepeatField(int costId)
	{
		var config = _configRoot.Config.objectValue(costId, null);
		return config == null ? new RepeatedField<ObjectKeyCount>() : config.Costs;
	}

	/// <summary>
	/// The first cost of the id, or null when it has none.
	/// </summary>
	public ObjectKeyCount GetFirstCost(int costId)
	{
		return GetCostRepeatField(costId).objectValue(0, null);
	}
}
