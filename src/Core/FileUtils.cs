using AssetBundles;
using UnityEngine;

/// <summary>
/// Where assets come from: the bundles shipped with the game (StreamingAssets) and those of the
/// CDN that the server gives.
/// </summary>
public class FileUtils : SingletonData<FileUtils>
{
	public static AssetBundleManifest AssetBundleManifestObject
	{
		get { return AssetBundleManager.AssetBundleManifestObject; }
	}

	/// <summary>
	/// The manifest of the bundles shipped with the game.
	/// </summary>
	public static AssetBundleManifest NativeAssetBundleManifestObject
	{
		get
		{
			var bundle = AssetBundle.LoadFromFile(System.IO.Path.Combine(Application.resourcesPath, "StreamingAssets", AssetBundleManager.PlatformName));
			return bundle == null ? null : bundle.LoadAsset<AssetBundleManifest>("AssetBundleManifest");
		}
	}

	/// <summary>
	/// Bundles that may come from the CDN: all but the manifest itself.
	/// </summary>
	public static bool supportCloudAsset(string assetBundleName)
	{
		return assetBundleName != AssetBundleManager.PlatformName;
	}

	/// <summary>
	/// Where a downloaded asset file is kept.
	/// </summary>
	public string GetFullPath(string fileName)
	{
		return System.IO.Path.Combine(Application.persistentDataPath, fileName);
	}

	public void InitCloudUrl()
	{
	}
}
