/*
 * Binds a promotion banner to a display model. Setup shows the model's banner texture and makes
 * the banner button play a click sound and open the model's launch URL; the install button does
 * the same when present.
 */
using UnityEngine;
using UnityEngine.UI;

namespace MoreGame {

    public class BannerItemScript : MonoBehaviour {

        public RawImage icon;

        public Text appName;

        public Text desc;

        public Text buttonText;

        public Button installButton;

        public Button button;

        private RawImage _rawImage;
        /// <summary>
        /// Resolved on first use to the icon field if it is assigned, otherwise to a RawImage on
        /// this object, and then cached.
        /// </summary>
        private RawImage mRawImage
        {
            get
            {
                if (_rawImage == null)
                {
                    _rawImage = icon != null ? icon : GetComponent<RawImage>();
                }

                return _rawImage;
            }
        }

        public void Setup(DisplayModel dm, int index){
            Button btn = button != null ? button : GetComponent<Button>();
            // Old listeners are removed so that a reused item does not also open the previous
            // model's URL.
            btn.onClick.RemoveAllListeners();

            btn.onClick.AddListener(() =>
            {
                PromoteManager.Instance.PlayClickSound();
                WJUtils.OpenURL(dm.launchUrl, false);

            });

            // The install button, when the banner has one, opens the game too; cleared first so
            // each Setup leaves exactly one handler.
            if (installButton != null)
            {
                installButton.onClick.RemoveAllListeners();
                installButton.onClick.AddListener(() =>
                {
                    PromoteManager.Instance.PlayClickSound();
                    WJUtils.OpenURL(dm.launchUrl, false);
                });
            }

            // The banner shows dm.banner, not dm.icon.
            mRawImage.texture = dm.banner;
        }

        void Update(){ 
        }

    }
}
