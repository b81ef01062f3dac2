using UnityEngine;
using UnityEngine.UI;

namespace MoreGame {

    public class BannerItemScript : MonoBehaviour {

        private RawImage _rawImage;
        /// <summary>
        /// Cached on first use so Setup works before or without Awake.
        /// </summary>
        private RawImage mRawImage
        {
            get
            {
                if (_rawImage == null)
                {
                    _rawImage = GetComponent<RawImage>();
                }

                return _rawImage;
            }
        }

        public void Setup(DisplayModel dm, int index){
            Button btn = GetComponent<Button>();
            // Items can be reused, so old listeners are cleared to keep clicks from stacking.
            btn.onClick.RemoveAllListeners();

            btn.onClick.AddListener(() =>
            {
                MonoSingleton<PromoteManager>.Instance.PlayClickSound();
                WJUtils.OpenURL(dm.launchUrl, false);

            });

            mRawImage.texture = dm.banner;
        }

        void Update(){ 
        }

    }
}
