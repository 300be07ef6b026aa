using System.Collections.Generic;

/// <summary>
/// The shop's products of shop.json ({"product": {id: {...}}}).
/// </summary>
public class ShopDataHandler : ConfigHandler<ShopDataHandler>
{
	readonly Dictionary<int, ShopProductConfig> _productConfigs = new Dictionary<int, ShopProductConfig>();

	protected override void OnInit()
	{
		_configRelativeURL = "shop.json";
	}

	protected override void OnLoadConfig(UnityEngine.TextAsset textAsset)
	{
		base.OnLoadConfig(textAsset);
		_productConfigs.Clear();
		foreach (var pair in _config.dictionaryValue("product", new Dictionary<string, object>()))
		{
			ShopProductConfig config = new ShopProductConfig();
			config.ReloadConfig(ObjectConvert.toDictionary(pair.Value));
			_productConfigs[ObjectConvert.toInt(pair.Key)] = config;
		}
	}

	/// <summary>
	/// The goods of a shop of the game ("westShop", "decoration"): id to config.
	/// </summary>
	public Dictionary<string, object> GetShopConfig(string shop)
	{
		return _config.dictionaryValue(shop, new Dictionary<string, object>());
	}

	public ShopProductConfig GetConfigData(int productId)
	{
		return _productConfigs.objectValue(productId, null);
	}
}
