using System.ComponentModel.Design;
using DG.Tweening;
using LitJson;
using Spine.Unity;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Random = UnityEngine.Random;

namespace TORVILOR.MODULE.DailyBonus
{
    /// <summary>
    /// Unity serializes the public fields of this plain class only when it sits in a serialized
    /// field of a component. It cannot be attached to a GameObject by itself.
    /// </summary>
    [System.Serializable]
    public class DailyBonusMainScript
    {
        public string LayerName;

        public Sprite blockBg;

        public Sprite itemBg;

        public SkeletonGraphic boxAnim;

        public Graphic boxCloseBtn;

        public SortLayerHelperScript successParticle;

        public Image boxGetMoreBtn;

        public RawImage boxVideoIcon;

        public Text boxBtnText;

        public Text boxBtnText1;

        public Text boxBtnText2;

        public RectTransform boxGiftRoot;

        public GameObject boxPanel;

        public Text boxPanelTitle;

        public Text boxThanksBtn;

        public Text boxCoinText;

        public RectTransform charRoot;

        public Graphic closeBtn;

        public CanvasGroup dayPanel;

        public BonusItemScript[] days;

        /// <summary>
        /// Unity does not serialize delegate fields, so this and the callbacks below stay null
        /// until code assigns them. Invoking one while it is null throws.
        /// </summary>
        public System.Action<Graphic> DoGiftToLoot;

        public FingerHintScript fingerHint;

        public Image getMoreBtn;

        public RawImage videoIcon;

        public Text btnText;

        public Text btnText1;

        public Text btnText2;

        public RawImage giftItem;

        public GameObject giftPanel;

        public RectTransform giftRoot;

        public Texture2D[] itemIcons;

        public Texture2D[] boxGiftIcons;

        public int[] coinNums;

        public RectTransform panelMask;

        public Text panelTitle;

        public Text thanksBtn;

        public System.Action OnHideCharacter;

        public System.Action OnPanelOpen;

        public System.Action OnDailyPanelClose;

        public System.Action<int> OnStartPlayGetFreeRewardVideo;

        public System.Action<int, int> OnSaveGiftClaimed;

        public System.Action<int, int, bool> OnVideoPlayedCallback;

        public bool isLandscape;

        public void SetCamera(Camera camera)
        {
        }
    }
}
