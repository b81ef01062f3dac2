/*
 * Fills one row of the promotion list from a DisplayModel. Its install button plays the click
 * sound and opens the model's launch URL.
 */
using UnityEngine;
using UnityEngine.UI;

namespace MoreGame
{
    public class TableItemScript : MonoBehaviour
    {
        public RawImage icon;

        public Text appName;

        public Text desc;

        public Text buttonText;

        public Button installButton;

        public void Setup(DisplayModel dm, int index)
        {
            // Clearing the old listeners first means a reused row can be set up again without
            // clicks stacking up.
            installButton.onClick.RemoveAllListeners();
            installButton.onClick.AddListener(() =>
            {
                PromoteManager.Instance.PlayClickSound();
                WJUtils.OpenURL(dm.launchUrl, false);
            });
            icon.texture = dm.icon;
            appName.text = dm.appName;
            desc.text = dm.desc;
            buttonText.text = dm.buttonText;
        }

        void Update()
        {
        }
    }
}
