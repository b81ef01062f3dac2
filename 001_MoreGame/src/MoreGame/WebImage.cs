using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

namespace MoreGame
{
    /// <summary>
    /// A RawImage that shows the picture of a URL: setting url takes it from fetchImageAction (a
    /// cache) or downloads it and hands the download to cacheImageAction. A URL set while the image
    /// is inactive loads when it is enabled.
    /// </summary>
    public class WebImage : RawImage
    {
        public Func<string, Texture2D> fetchImageAction;
        public Action<Texture2D, string, bool> cacheImageAction;

        [SerializeField] private string mUrl;
        private bool mIsDirty;

        public string url
        {
            get { return mUrl; }
            set
            {
                mUrl = value;
                mIsDirty = true;
                if (isActiveAndEnabled)
                {
                    Load();
                }
            }
        }

        private void OnEnable()
        {
            if (mIsDirty)
            {
                Load();
            }
        }

        /// <summary>
        /// The URL stays dirty until its picture is in, so a download that disabling stopped runs
        /// again on the next enable.
        /// </summary>
        private void Load()
        {
            if (string.IsNullOrEmpty(mUrl))
            {
                mIsDirty = false;
                return;
            }

            Texture2D tex = fetchImageAction != null ? fetchImageAction(mUrl) : null;
            if (tex != null)
            {
                mIsDirty = false;
                texture = tex;
                return;
            }

            string target = mUrl;
            StartCoroutine(Download(target, fetched =>
            {
                // A URL set meanwhile wins over this one.
                if (target != mUrl)
                {
                    return;
                }

                mIsDirty = false;
                texture = fetched;
                if (cacheImageAction != null)
                {
                    cacheImageAction(fetched, target, true);
                }
            }));
        }

        /// <summary>
        /// Downloads the picture of a URL and hands it on; a failed download or data that is no
        /// picture is logged and hands nothing on.
        /// </summary>
        internal static IEnumerator Download(string url, Action<Texture2D> onFetched)
        {
            WWW www = new WWW(url);
            yield return www;
            if (!string.IsNullOrEmpty(www.error))
            {
                PromoteManager.LogWarning("Image not fetched: " + url + " " + www.error, null);
                yield break;
            }

            Texture2D tex = new Texture2D(2, 2);
            if (!tex.LoadImage(www.bytes))
            {
                PromoteManager.LogWarning("Image not decoded: " + url, null);
                yield break;
            }

            tex.name = NativeCachedFile.GetPicassoKey(url);
            onFetched(tex);
        }
    }
}
