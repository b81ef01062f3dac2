using System;
using UnityEngine;

namespace MoreGame
{
    /// <summary>
    /// One game the more-games page, icons and buttons show, as the promotion service answers it;
    /// icon and banner hold its pictures once they are fetched.
    /// </summary>
    [Serializable]
    public class DisplayModel
    {
        public string packageName;
        public string appName;
        public string desc;
        public string buttonText;
        public string iconUrl;
        public string bannerUrl;
        public string launchUrl;
        public string link;
        /// <summary>
        /// The corner mark the icon shows ("ad" for the ad mark, empty for none).
        /// </summary>
        public string markType;
        public int roundAngle;
        public bool isNew;

        [NonSerialized] public Texture2D icon;
        [NonSerialized] public Texture2D banner;
    }

    /// <summary>
    /// The own interstitial, as the promotion service answers it: a picture (pictureId is its URL)
    /// or, when videoUrl is set, a video with its end card.
    /// </summary>
    [Serializable]
    public class DisplayInterstitialModel
    {
        public string packageName;
        public string appLink;
        public string pictureId;
        public string pictureName;
        public string videoUrl;
        public string videoId;
        public string videoName;
        public string gameName;
        public string gameDesc;
        public string gameIconUrl;
        public string bgUrl;
        public bool isShowSkip;
        public float videoSkipDelay;
    }
}
