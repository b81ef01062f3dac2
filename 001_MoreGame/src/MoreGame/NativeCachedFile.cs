/*
 * Loads a cached image file for a URL and returns it as a texture, or null. The file name is the
 * lowercased CryptUtils.Md5 result for the URL plus ".1", under the app's temporary cache path.
 * Keys are kept per URL in a static dictionary, so each URL is hashed only once per run. A missing
 * file is logged and gives null, not an exception. Each found file is decoded into a new texture
 * for the caller.
 */
using System.IO;
using System.Security.Cryptography;
using System.Text;
using TORVILOR;
using UnityEngine;

namespace MoreGame
{
    public class NativeCachedFile
    {
        private static string PICASSO_ROOT = Application.temporaryCachePath + "/cache/picasso-cache/";

        private static System.Collections.Generic.Dictionary<string, string> mCachedKey =
            new System.Collections.Generic.Dictionary<string, string>();

        public static Texture2D GetPicassoTexture(string url)
        {
            if (string.IsNullOrEmpty(url))
            {
                return null;
            }

            // cache the url->key, no other cached keys depends on this one
            var key = string.Empty;
            if (!mCachedKey.ContainsKey(url))
            {
                key = GetPicassoKey(url);
                mCachedKey[url] = key;
            }
            else
            {
                key = mCachedKey[url];
            }

            var cachedFile = PICASSO_ROOT + key + ".1";

            // load file
            if (!File.Exists(cachedFile))
            {
                Debug.Log("File not in picasso cache: " + url);
                return null;
            }

            var data = File.ReadAllBytes(cachedFile);
            // The 2x2 size is only a placeholder, because Texture2D.LoadImage resizes the texture
            // to the decoded image.
            var texture = new Texture2D(2, 2, TextureFormat.ARGB32, false);
            texture.LoadImage(data);
            texture.hideFlags = HideFlags.DontSaveInEditor | HideFlags.DontSaveInBuild;
            texture.name = texture.GetInstanceID().ToString();
            return texture;
        }

        public static string GetPicassoKey(string url)
        {
            return CryptUtils.Md5(url, Encoding.UTF8).ToLower();
        }
    }
}
