/// <summary>
/// Game-wide values of common.json.
/// </summary>
public class CommonDataHandler : ConfigHandler<CommonDataHandler>
{
	public int fbLoginReward;
	public int loadingTipsMaxIndex;

	protected override void OnInit()
	{
		_configRelativeURL = "common.json";
	}

	protected override void OnLoadConfig(UnityEngine.TextAsset textAsset)
	{
		base.OnLoadConfig(textAsset);
		// Both values are read on each config load; a missing key gives a reward of 0 and a tips
		// index of 1.
		fbLoginReward = _config.intValue("fbLoginReward", 0);
		loadingTipsMaxIndex = _config.intValue("loadingTipsMaxIndex", 1);
	}
}
