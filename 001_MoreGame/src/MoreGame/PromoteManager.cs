using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;
using ContainerCoreMain;
using TORVILOR;
using UnityEngine;

namespace MoreGame
{
    /// <summary>
    /// The cross-promotion data of the game, as the promotion service answers it: the banners and
    /// table rows of the more-games page, the icons, the own interstitial and the session values.
    /// It fetches and caches their pictures and the interstitial's video, and sends the ad reports.
    /// </summary>
    public class PromoteManager : MonoSingleton<PromoteManager>
    {
        /// <summary>
        /// The promotion service's answer.
        /// </summary>
        [Serializable]
        private class PromoteData
        {
            public string sessionFlag = string.Empty;
            public int sessionId;
            public string channel = string.Empty;
            public string appId = string.Empty;
            public string language = string.Empty;
            public string deviceModel = string.Empty;
            public string udid = string.Empty;
            public string version = string.Empty;
            public string appKey = string.Empty;
            public string launchTime = string.Empty;
            public bool isMoreGameEnabled = true;
            public List<DisplayModel> banners = new List<DisplayModel>();
            public List<DisplayModel> tables = new List<DisplayModel>();
            public List<DisplayModel> icons = new List<DisplayModel>();
            public DisplayInterstitialModel interstitial;
        }

        private const string VIDEO_FOLDER = "promote_video/";

        public static bool isPromoteLogEnabled = true;

        /// <summary>
        /// Raised once the entry data (banners, tables, icons and their pictures) is fetched, with
        /// false when the service had no data.
        /// </summary>
        public Action<bool> OnMoreGameEntryDataFinished;

        /// <summary>
        /// The own interstitial to show next; null once shown or when the service has none.
        /// </summary>
        public DisplayInterstitialModel currentInterstitial;

        private PromoteData mData = new PromoteData();
        private readonly Dictionary<string, Texture2D> mTextures = new Dictionary<string, Texture2D>();
        private MoreGameButtonScript mDefaultButton;
        private AudioSource mAudioSource;

        public bool isChinese { get { return I18N.isChinese; } }

        public bool IsEntryDataReady { get; private set; }

        public bool isMoreGameEnabled { get { return mData.isMoreGameEnabled; } }

        public string sessionFlag { get { return mData.sessionFlag; } }
        public int sessionId { get { return mData.sessionId; } }
        public string channel { get { return mData.channel; } }
        public string appId { get { return mData.appId; } }
        public string language { get { return mData.language; } }
        public string deviceModel { get { return mData.deviceModel; } }
        public string udid { get { return mData.udid; } }
        public string version { get { return mData.version; } }
        public string appKey { get { return mData.appKey; } }
        public string launchTime { get { return mData.launchTime; } }

        public bool isIntertitialVideo
        {
            get { return currentInterstitial != null && !string.IsNullOrEmpty(currentInterstitial.videoUrl); }
        }

        /// <summary>
        /// An interstitial is there and its picture (or video) is cached.
        /// </summary>
        public bool isInterstitialReady
        {
            get
            {
                if (currentInterstitial == null)
                {
                    return false;
                }

                if (isIntertitialVideo)
                {
                    return File.Exists(GetVideoFullLocalPath(currentInterstitial.videoUrl));
                }

                return GetTexture(currentInterstitial.pictureId) != null;
            }
        }

        /// <summary>
        /// The icon of the more-games button prefab, shown when there is no promoted icon.
        /// </summary>
        public Texture2D defaultIcon
        {
            get { return DefaultButton != null ? DefaultButton.DefaultIcon : null; }
        }

        private MoreGameButtonScript DefaultButton
        {
            get
            {
                if (mDefaultButton == null)
                {
                    GameObject prefab = Resources.Load<GameObject>("MoreGameButton");
                    mDefaultButton = prefab != null ? prefab.GetComponent<MoreGameButtonScript>() : null;
                }

                return mDefaultButton;
            }
        }

        protected override void Init()
        {
            DoInit();
        }

        /// <summary>
        /// Asks the promotion service for its data, then fetches the pictures of the entries and
        /// the interstitial's picture or video.
        /// </summary>
        public void DoInit()
        {
            StopAllCoroutines();
            IsEntryDataReady = false;
            string answer = PromoteService.FetchData();
            if (string.IsNullOrEmpty(answer))
            {
                LogWarning("No promotion data", this);
                if (OnMoreGameEntryDataFinished != null)
                {
                    OnMoreGameEntryDataFinished(false);
                }

                return;
            }

            try
            {
                mData = JsonUtility.FromJson<PromoteData>(answer);
            }
            catch (ArgumentException e)
            {
                LogError(e, this);
                if (OnMoreGameEntryDataFinished != null)
                {
                    OnMoreGameEntryDataFinished(false);
                }

                return;
            }

            // An interstitial without a link is none (Unity's JsonUtility fills an absent object).
            currentInterstitial = mData.interstitial != null && !string.IsNullOrEmpty(mData.interstitial.appLink)
                ? mData.interstitial
                : null;
            StartCoroutine(FetchAll());
        }

        private IEnumerator FetchAll()
        {
            foreach (DisplayModel model in mData.banners)
            {
                yield return FetchTexture(model.bannerUrl);
            }

            foreach (DisplayModel model in mData.tables)
            {
                yield return FetchTexture(model.iconUrl);
            }

            foreach (DisplayModel model in mData.icons)
            {
                yield return FetchTexture(model.iconUrl);
            }

            IsEntryDataReady = true;
            if (OnMoreGameEntryDataFinished != null)
            {
                OnMoreGameEntryDataFinished(true);
            }

            if (isIntertitialVideo)
            {
                yield return FetchVideo(currentInterstitial.videoUrl);
            }
            else if (currentInterstitial != null)
            {
                yield return FetchTexture(currentInterstitial.pictureId);
            }
        }

        private IEnumerator FetchTexture(string url)
        {
            if (string.IsNullOrEmpty(url))
            {
                yield break;
            }

            Texture2D cached = GetTexture(url);
            if (cached != null)
            {
                OnTextureFetched(cached, url, true);
                yield break;
            }

            yield return WebImage.Download(url, tex => OnTextureFetched(tex, url, true));
        }

        private IEnumerator FetchVideo(string url)
        {
            string path = GetVideoFullLocalPath(url);
            if (File.Exists(path))
            {
                yield break;
            }

            WWW www = new WWW(url);
            yield return www;
            if (!string.IsNullOrEmpty(www.error))
            {
                LogWarning("Video not fetched: " + url + " " + www.error, this);
                yield break;
            }

            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllBytes(path, www.bytes);
        }

        public List<DisplayModel> GetBanners()
        {
            return mData.banners;
        }

        public List<DisplayModel> GetTables()
        {
            return mData.tables;
        }

        public DisplayInterstitialModel GetInterstitialDisplayModel()
        {
            return currentInterstitial;
        }

        /// <summary>
        /// A random promoted icon; with isIncludeDefault the default one when there is none
        /// (null without it).
        /// </summary>
        public DisplayModel GetRandomIcon(bool isIncludeDefault = false)
        {
            if (mData.icons.IsNotEmpty())
            {
                return mData.icons.GetRandom();
            }

            return isIncludeDefault ? GetRandomDefault() : null;
        }

        /// <summary>
        /// The more-games button's own icon and link.
        /// </summary>
        public DisplayModel GetRandomDefault()
        {
            string url = DefaultButton != null ? DefaultButton.DefaultURL : string.Empty;
            return new DisplayModel
            {
                icon = defaultIcon,
                iconUrl = string.Empty,
                launchUrl = url,
                link = url,
                markType = string.Empty
            };
        }

        /// <summary>
        /// The icon of the main more-games entry: a promoted one only.
        /// </summary>
        public DisplayModel GetEntryTexAction()
        {
            return GetRandomIcon(false);
        }

        /// <summary>
        /// The icon of a more-games button: a promoted one, else the default. The button's
        /// IconScript destroys each icon it fades from, so it gets a copy of the one kept here.
        /// </summary>
        public DisplayModel GetTexAction()
        {
            DisplayModel model = GetRandomIcon(true);
            if (model.icon == null)
            {
                return model;
            }

            DisplayModel copy = JsonUtility.FromJson<DisplayModel>(JsonUtility.ToJson(model));
            copy.icon = Instantiate(model.icon);
            return copy;
        }

        public Texture2D GetTexture(string key)
        {
            return GetTexture(key, false);
        }

        /// <summary>
        /// The picture of a URL from memory, else from the native image cache; isReload reads the
        /// cache again.
        /// </summary>
        public Texture2D GetTexture(string key, bool isReload)
        {
            if (string.IsNullOrEmpty(key))
            {
                return null;
            }

            Texture2D tex;
            if (!isReload && mTextures.TryGetValue(key, out tex) && tex != null)
            {
                return tex;
            }

            Texture2D cached = NativeCachedFile.GetPicassoTexture(key);
            if (cached != null)
            {
                mTextures[key] = cached;
                return cached;
            }

            return mTextures.TryGetValue(key, out tex) ? tex : null;
        }

        /// <summary>
        /// Keeps a fetched picture; with isImmediately the entries showing that URL take it now.
        /// </summary>
        public void OnTextureFetched(Texture2D tex, string key, bool isImmediately = true)
        {
            if (tex == null || string.IsNullOrEmpty(key))
            {
                return;
            }

            mTextures[key] = tex;
            if (!isImmediately)
            {
                return;
            }

            foreach (DisplayModel model in mData.banners)
            {
                if (model.bannerUrl == key) model.banner = tex;
            }

            foreach (DisplayModel model in mData.tables)
            {
                if (model.iconUrl == key) model.icon = tex;
            }

            foreach (DisplayModel model in mData.icons)
            {
                if (model.iconUrl == key) model.icon = tex;
            }
        }

        public void PlayClickSound()
        {
            if (mAudioSource == null)
            {
                mAudioSource = this.GetOrAddComponent<AudioSource>();
            }

            mAudioSource.PlayOneShot(Resources.Load<AudioClip>("button"));
        }

        /// <summary>
        /// Sends an ad report (a show or click of an own ad) to the promotion service.
        /// </summary>
        public void ReportAd(string packageName, string action, string adId, string adSource, string adType,
            string adScene, string requestNo, string videoName, string videoId, string pictureName)
        {
            Log("ReportAd " + action + " " + packageName, null);
            PromoteService.Report(packageName, action, adId, adSource, adType, adScene, requestNo, videoName, videoId,
                pictureName);
        }

        /// <summary>
        /// Where the video of a URL is cached, relative to the persistent data folder.
        /// </summary>
        public string GetVideoShortLocalPath(string url)
        {
            if (string.IsNullOrEmpty(url))
            {
                return string.Empty;
            }

            return VIDEO_FOLDER + CryptUtils.Md5(url, Encoding.UTF8).ToLower() + ".mp4";
        }

        public string GetVideoFullLocalPath(string url)
        {
            return Path.Combine(Application.persistentDataPath, GetVideoShortLocalPath(url));
        }

        public void OnDestroy()
        {
            mTextures.Clear();
        }

        public static void Log(string str, UnityEngine.Object context)
        {
            if (isPromoteLogEnabled)
            {
                Debug.Log("[Promote] " + str, context);
            }
        }

        public static void LogWarning(string str, UnityEngine.Object context)
        {
            if (isPromoteLogEnabled)
            {
                Debug.LogWarning("[Promote] " + str, context);
            }
        }

        public static void LogError(string str, UnityEngine.Object context)
        {
            Debug.LogError("[Promote] " + str, context);
        }

        public static void LogError(Exception exception, UnityEngine.Object context)
        {
            Debug.LogException(exception, context);
        }
    }
}
