using System.Collections.Generic;

/// <summary>
/// The alliance values of alliance.json: the cost of creating one, how many symbols there are
/// (AllianceIcon1.png up to this number) and the highest level an alliance may ask for.
/// </summary>
public class AllianceConfigData
{
	public int CreateCostId { get; private set; }
	public int SymbolCount { get; private set; }
	public int MaxNeedLevel { get; private set; }

	public void ReloadConfig(Dictionary<string, object> config)
	{
		CreateCostId = config.intValue("createCostId", 0);
		SymbolCount = config.intValue("symbolCount", 1);
		MaxNeedLevel = config.intValue("maxNeedLevel", 1);
	}
}
