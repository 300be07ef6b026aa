// Stand-in for the engine's web download (WWW, real HTTP through HttpClient), its textures and its
// asset bundles. A bundle here is the downloaded file itself; a manifest is a text file with a line
// "name hash" for each bundle.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class WWW : CustomYieldInstruction, IDisposable
    {
        static readonly HttpClient Client = new HttpClient { Timeout = TimeSpan.FromSeconds(15) };

        volatile bool _done;

        public WWW(string url) : this(url, null, null)
        {
        }

        /// <summary>
        /// Ignores the headers argument, which Unity's WWW sends with the request; a post body here
        /// always goes out with a JSON content type.
        /// </summary>
        public WWW(string url, byte[] postData, Dictionary<string, string> headers)
        {
            Task.Run(async () =>
            {
                try
                {
                    var message = new HttpRequestMessage(postData == null ? HttpMethod.Get : HttpMethod.Post, url);
                    if (postData != null)
                    {
                        message.Content = new ByteArrayContent(postData);
                        message.Content.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue("application/json");
                    }
                    using (var response = await Client.SendAsync(message))
                    {
                        bytes = await response.Content.ReadAsByteArrayAsync();
                        if (!response.IsSuccessStatusCode)
                        {
                            error = (int)response.StatusCode + " " + response.ReasonPhrase;
                        }
                    }
                }
                catch (Exception e)
                {
                    error = e.Message;
                    bytes = new byte[0];
                }
                _done = true;
            });
        }

        public string error { get; private set; }
        public byte[] bytes { get; private set; }

        public bool isDone
        {
            get { return _done; }
        }

        public override bool keepWaiting
        {
            get { return !_done; }
        }

        public string text
        {
            get { return bytes == null ? null : Encoding.UTF8.GetString(bytes); }
        }

        public Texture2D texture
        {
            get
            {
                var result = new Texture2D(2, 2);
                result.LoadImage(bytes);
                return result;
            }
        }

        /// <summary>
        /// Empty in this stub, so a running download carries on; Unity's Dispose aborts it.
        /// </summary>
        public void Dispose()
        {
        }
    }

    public class Texture2D : Object
    {
        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
        }

        public int width { get; private set; }
        public int height { get; private set; }
        public byte[] data { get; private set; }

        /// <summary>Reads the size from a PNG header; other data leaves the texture as it is.</summary>
        public bool LoadImage(byte[] bytes)
        {
            if (bytes == null || bytes.Length < 24 || bytes[1] != 'P' || bytes[2] != 'N' || bytes[3] != 'G')
            {
                return false;
            }
            data = bytes;
            width = (bytes[16] << 24) | (bytes[17] << 16) | (bytes[18] << 8) | bytes[19];
            height = (bytes[20] << 24) | (bytes[21] << 16) | (bytes[22] << 8) | bytes[23];
            return true;
        }

        /// <summary>
        /// Returns the bytes that LoadImage last accepted, or null if it accepted none, unlike
        /// Unity, which encodes the texture's pixels as PNG.
        /// </summary>
        public byte[] EncodeToPNG()
        {
            return data;
        }
    }

    public struct Hash128
    {
        readonly string _value;

        public Hash128(string value)
        {
            _value = value;
        }

        public static bool operator ==(Hash128 a, Hash128 b)
        {
            return a._value == b._value;
        }

        public static bool operator !=(Hash128 a, Hash128 b)
        {
            return a._value != b._value;
        }

        public override bool Equals(object obj)
        {
            return obj is Hash128 other && other._value == _value;
        }

        public override int GetHashCode()
        {
            return _value == null ? 0 : _value.GetHashCode();
        }

        public override string ToString()
        {
            return _value;
        }
    }

    public class AssetBundleManifest : Object
    {
        readonly Dictionary<string, Hash128> _hashes = new Dictionary<string, Hash128>();

        internal AssetBundleManifest(string text)
        {
            foreach (var line in text.Split('\n'))
            {
                var parts = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
                if (parts.Length == 2)
                {
                    _hashes[parts[0]] = new Hash128(parts[1]);
                }
            }
        }

        public string[] GetAllAssetBundles()
        {
            return new List<string>(_hashes.Keys).ToArray();
        }

        public Hash128 GetAssetBundleHash(string assetBundleName)
        {
            Hash128 hash;
            return _hashes.TryGetValue(assetBundleName, out hash) ? hash : default(Hash128);
        }
    }

    public class AssetBundle : Object
    {
        internal byte[] bytes;

        public static AssetBundle LoadFromFile(string path)
        {
            return File.Exists(path) ? new AssetBundle { bytes = File.ReadAllBytes(path), name = Path.GetFileName(path) } : null;
        }

        /// <summary>
        /// Any name gives the bundle file's whole content as a TextAsset here, whereas Unity loads
        /// the named asset and gives null when the bundle lacks it.
        /// </summary>
        public T LoadAsset<T>(string name) where T : Object
        {
            if (typeof(T) == typeof(AssetBundleManifest))
            {
                return new AssetBundleManifest(Encoding.UTF8.GetString(bytes)) as T;
            }
            return new TextAsset(bytes) { name = name } as T;
        }
    }
}
