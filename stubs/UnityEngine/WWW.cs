// Stand-in for Unity's WWW downloads and asset bundles. The setting WWW_SERVER (such as
// http://127.0.0.1:8000 or file:///some/folder), when set, replaces the scheme and host of every
// URL: that points the models server at this machine.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;

namespace UnityEngine
{
    public class WWW
    {
        private static readonly HttpClient client = new HttpClient();
        private static readonly Dictionary<string, WWW> cache = new Dictionary<string, WWW>();

        /// <summary>Downloads at once; on failure, error is set and bytes are empty.</summary>
        public WWW(string url)
        {
            string server = Environment.GetEnvironmentVariable("WWW_SERVER");
            var uri = new Uri(string.IsNullOrEmpty(server) ? url : server.TrimEnd('/') + new Uri(url).PathAndQuery);
            try
            {
                if (uri.IsFile)
                {
                    bytes = File.ReadAllBytes(uri.LocalPath);
                }
                else
                {
                    using (var response = client.GetAsync(uri).Result)
                    {
                        bytes = response.EnsureSuccessStatusCode().Content.ReadAsByteArrayAsync().Result;
                    }
                }
            }
            catch (Exception e)
            {
                error = (e.InnerException ?? e).Message;
            }
        }

        public byte[] bytes { get; } = new byte[0];
        public string error { get; }
        public AssetBundle assetBundle => error == null ? new AssetBundle() : null;

        /// <summary>Keeps what it fetched by url and version.</summary>
        public static WWW LoadFromCacheOrDownload(string url, int version)
        {
            string key = version + " " + url;
            if (!cache.TryGetValue(key, out WWW www))
            {
                www = new WWW(url);
                if (www.error == null)
                {
                    cache[key] = www;
                }
            }
            return www;
        }
    }

    /// <summary>No bundle format is read here: a bundle holds nothing.</summary>
    public class AssetBundle
    {
        public Object[] LoadAllAssets()
        {
            return new Object[0];
        }
    }
}
