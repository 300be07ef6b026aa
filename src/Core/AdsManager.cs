using System.Collections.Generic;
using Advertisements;

/// <summary>
/// Chooses among the ad networks by the weights that the server config gives ("adsWeight");
/// a network whose ad is not ready counts for nothing.
/// </summary>
public class AdsManager : SingletonData<AdsManager>
{
	public int TotalWeight { get; private set; }

	public void WeightCount()
	{
		TotalWeight = 0;
		var weights = ConfigHandler<ServerConfigDataHandler>.Instance.ServerConfig.dictionaryValue("adsWeight", null) ?? new Dictionary<string, object>();
		foreach (var pair in weights)
		{
			if (Advertisement.IsReady(pair.Key))
			{
				TotalWeight += ObjectConvert.toInt(pair.Value, 0);
			}
		}
	}
}
