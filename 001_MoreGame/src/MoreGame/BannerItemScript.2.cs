using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Networking;

namespace MoreGame
{
    public class BannerItemScript : MonoBehaviour
    {
        public RawImage icon;

        public Text appName;

        public Text desc;

        public Text buttonText;

        public Button installButton;

        public Button button;

        public void Setup(DisplayModel dm, int index)
        {
            // Cleared first so each Setup leaves exactly one handler. The banner shows dm.banner,
            // not dm.icon.
            installButton.onClick.RemoveAllListeners();
            installButton.onClick.AddListener(() =>
            {
                Promote.PlayClickSound();
                WJUtils.OpenURL(dm.launchUrl, false);
            });
            icon.texture = dm.banner;
        }
    }
}
