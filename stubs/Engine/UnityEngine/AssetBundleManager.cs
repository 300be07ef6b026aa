// Stand-in for the engine's asset bundle loader: fetches the manifest and the bundles from the CDN
// address that the game sets, keeps downloaded bundles in the cache folder, and records failures.
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

namespace AssetBundles
{
    public class AssetBundleLoadManifestOperation : IEnumerator
    {
        readonly WWW _www;

        internal AssetBundleLoadManifestOperation(WWW www)
        {
            _www = www;
        }

        public object Current
        {
            get { return null; }
        }

        public bool MoveNext()
        {
            if (!_www.isDone)
            {
                return true;
            }
            if (string.IsNullOrEmpty(_www.error))
            {
                AssetBundleManager.AssetBundleManifestObject = new AssetBundle { bytes = _www.bytes }.LoadAsset<AssetBundleManifest>("AssetBundleManifest");
            }
            return false;
        }

        public void Reset()
        {
        }
    }

    public static class AssetBundleManager
    {
        static string _baseDownloadingURL;
        static readonly Dictionary<string, string> _downloadingErrors = new Dictionary<string, string>();
        static readonly Dictionary<string, AssetBundle> _loadedAssetBundles = new Dictionary<string, AssetBundle>();

        public static Dictionary<string, WWW> DownloadingWWWs = new Dictionary<string, WWW>();

        public static AssetBundleManifest AssetBundleManifestObject { get; internal set; }

        static AssetBundleManager()
        {
            Player.OnFrame += Update;
        }

        public static string PlatformName
        {
            // Any platform other than iPhone gives "Android" in this stub, while the AssetBundle
            // Manager sample also names desktop and WebGL players.
            get { return Application.platform == RuntimePlatform.IPhonePlayer ? "iOS" : "Android"; }
        }

        static string CacheFolder
        {
            get { return Path.Combine(Application.temporaryCachePath, "AssetBundles"); }
        }

        public static void SetSourceAssetBundleURL(string absolutePath)
        {
            _baseDownloadingURL = absolutePath.EndsWith("/") ? absolutePath : absolutePath + "/";
            _baseDownloadingURL += PlatformName + "/";
        }

        public static AssetBundleLoadManifestOperation Initialize()
        {
            AssetBundleManifestObject = null;
            return new AssetBundleLoadManifestOperation(new WWW(_baseDownloadingURL + PlatformName));
        }

        /// <summary>
        /// No dependency listed in the manifest is loaded here, while the sample also loads each
        /// dependency of the bundle.
        /// </summary>
        public static void LoadAssetBundle(string assetBundleName)
        {
            if (_loadedAssetBundles.ContainsKey(assetBundleName) || DownloadingWWWs.ContainsKey(assetBundleName))
            {
                return;
            }
            DownloadingWWWs.Add(assetBundleName, new WWW(_baseDownloadingURL + assetBundleName));
        }

        /// <summary>
        /// This only forgets the bundle, while the sample counts references and unloads the bundle
        /// when none remain.
        /// </summary>
        public static void UnloadAssetBundle(string assetBundleName)
        {
            _loadedAssetBundles.Remove(assetBundleName);
        }

        public static bool HasDownloadError()
        {
            return _downloadingErrors.Count > 0;
        }

        /// <summary>Forgets earlier errors and loaded bundles, so that a retry starts clean.</summary>
        public static void ClearAllCache()
        {
            _downloadingErrors.Clear();
            _loadedAssetBundles.Clear();
        }

        static void Update()
        {
            foreach (var pair in new List<KeyValuePair<string, WWW>>(DownloadingWWWs))
            {
                var www = pair.Value;
                if (!www.isDone)
                {
                    continue;
                }
                DownloadingWWWs.Remove(pair.Key);
                if (!string.IsNullOrEmpty(www.error))
                {
                    _downloadingErrors[pair.Key] = www.error;
                    continue;
                }
                Directory.CreateDirectory(CacheFolder);
                File.WriteAllBytes(Path.Combine(CacheFolder, pair.Key), www.bytes);
                _loadedAssetBundles[pair.Key] = new AssetBundle { bytes = www.bytes, name = pair.Key };
            }
        }
    }
}
