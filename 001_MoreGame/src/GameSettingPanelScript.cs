/*
 * Builds and runs an in-game settings panel whose buttons are found by name under one child of the
 * panel. Awake walks that container and binds each known child to a button field. It also
 * localizes each label and loads sprites, then calls RegisterEvent to attach a click handler to
 * each button it found. Show is called by the owner and stores the URLs, app id, canvas and
 * callbacks that the handlers read later; it also refreshes the store button for store or
 * subscription mode and starts the base panel's Open coroutine. Every handler except close goes
 * through DOBtnCommonThings before running its own action.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using DG.Tweening;
using ContainerCoreMain;

public class GameSettingPanelScript : BasePanel
{
    //游戏设置中按键
    public Image homeBtn;
    public Image musicBtn,musicIcon;
    public Image followBtn,followIcon,contactBtn,storeBtn,purchasedIcon,rateUsBtn,redeemBtn,forparentsBtn,usertermsBtn,privacyBtn,showBtn;

    private RectTransform mRectTransform;
    private AudioSource mAudioSource;
    private Sprite mMusicOn,mMusicOff,
                   mWechatIcon,mFacebookIcon;

    /// <summary>
    /// Set by Show and read only when a button is clicked, so a click before Show sees null values.
    /// </summary>
    private string mAppId,mFollowUrl,mContactUrl,mRateUsUrl,mForParentsUrl,mUserTermsUrl,mPrivacyUrl;
    private Action mOnClickStore,mOnClickHome;
    /// <summary>
    /// Not called here; it is passed on to the redeem dialog that OnClickRedeem opens.
    /// </summary>
    private Action<int> mOnRedeemUsed;

    /// <summary>
    /// Both stay false until Show sets them, so the store setup in Awake uses these false defaults
    /// if Awake runs first.
    /// </summary>
    private bool mIsStore,mIsPurchased;
    private Canvas mRenderCanvas;

    /// <summary>
    /// Optional hook that receives the clicked button's GameObject name, such as "home" or "store",
    /// from DOBtnCommonThings.
    /// </summary>
    public Action<string> OnClickedBtn;

    public void Show(
        bool isStore,
        Canvas renderCanvas,
        string appId,
        string followUrl,
        string contactUrl,
        string rateUrl,
        string forparentsUrl,
        string usertermsUrl,
        string privacyUrl,
        Action onClickStore,
        Action onClickHome,
        Action<int> onRedeemUsed,
        bool isPurchased,
        Transform tran = null
    )
    {
        mOrigin = tran;

        mIsStore = isStore;

        mRenderCanvas = renderCanvas;

        mAppId = appId;
        mFollowUrl = followUrl;
        mContactUrl = contactUrl;
        mRateUsUrl = rateUrl;
        mForParentsUrl = forparentsUrl;
        mUserTermsUrl = usertermsUrl;
        mPrivacyUrl = privacyUrl;

        mIsPurchased = isPurchased;
        mOnClickStore = onClickStore;
        mOnClickHome = onClickHome;
        mOnRedeemUsed = onRedeemUsed;

        // Re-applies the store button state because Awake may have set it before these flags were
        // known. Child 0 is the icon, child 1 the label and child 2 the purchased badge; the badge
        // shows only when purchased and in store mode, and only outside Chinese. Example: isStore
        // false with isPurchased true gives the renew sprite and the SUBSCRIBED label.
        if (storeBtn)
        {
            if (!I18N.isChinese)
            {
                purchasedIcon = storeBtn.transform.GetChild(2).GetComponent<Image>();
                purchasedIcon.gameObject.SetActive(mIsPurchased && isStore);
            }
            
            storeBtn.transform.GetChild(0).GetComponent<Image>().sprite = Resources.Load<Sprite>(mIsStore ? "imgs/store" : "imgs/renew");
            var label = storeBtn.transform.GetChild(1).GetComponent<Text>();
            label.text = I18N.Get(mIsStore ? "STORE_NAME" : (isPurchased ? "SUBSCRIBED" : "SUBSCRIBE"));
            label.fontSize = 50;
        }

        StartCoroutine(Open(tran));
    }

    void Awake()
    {
        // Used only to pick the purchased badge sprite below: landscape picks the l suffix,
        // portrait the p suffix.
        bool isLandscape = Screen.width > Screen.height;
        mRectTransform = transform as RectTransform;
        // The prefab layout is fixed: child 1 holds the buttons and child 2 is the mask layer, and
        // both are fields of the base panel.
        maskLayer = transform.GetChild(2) as RectTransform;
        container = transform.GetChild(1) as RectTransform;
        mAudioSource = this.GetOrAddComponent<AudioSource>();

        int count = container.childCount;
        Text text = null;
        for (var i = 0; i < count; i++)
        {
            Transform c = container.GetChild(i);
            // A button whose GameObject has more than one child keeps its label at child index 1,
            // which gets the localized font and a dark gray of 0.176 per channel. Otherwise text
            // is reset to null, so the previous button's label is not reused.
            if (c.childCount > 1)
            {
                text = c.GetChild(1).GetComponent<Text>();
                text.font = I18N.Font(true);
                text.color = new Color(0.176f,0.176f,0.176f);
            }
            else
            {
                text = null;
            }

            // Children are matched by exact GameObject name; a child with any other name stays
            // unbound and gets no handler.
            if (c.name == "home")
            {
                homeBtn = c.GetComponent<Image>();
                text.text = I18N.Get("HOME_NAME");
            }
            else if (c.name == "music")
            {
                musicBtn = c.GetComponent<Image>();
                // Child 2 of the music button is the on/off icon; SetMusicIcon needs both sprites,
                // so they are loaded just before it is called.
                musicIcon = musicBtn.transform.GetChild(2).GetComponent<Image>();
                mMusicOn = Resources.Load<Sprite>("imgs/music_on");
                mMusicOff = Resources.Load<Sprite>("imgs/music_off");
                SetMusicIcon();
                text.text = I18N.Get("MUSIC_NAME");
            }
            else if (c.name == "follow")
            {
                followBtn = c.GetComponent<Image>();
                followIcon = followBtn.transform.GetChild(0).GetComponent<Image>();
                followIcon.sprite = Resources.Load<Sprite>(I18N.isChinese ? "imgs/tik_tok" : "imgs/facebook");
                text.text = I18N.Get("FOLLOW_US");
            }
            else if (c.name == "contactus")
            {
                contactBtn = c.GetComponent<Image>();
                text.text = I18N.Get("CONTACT_US");
            }
            else if (c.name == "store")
            {
                storeBtn = c.GetComponent<Image>();
                // In Chinese the store entry becomes a plain logo: all its children are hidden and
                // the image is sized to the logo sprite, and RegisterEvent gives it no click
                // handler.
                if (I18N.isChinese)
                {
                    var len = storeBtn.transform.childCount;
                    for (var j = 0; j < len; j++) storeBtn.transform.GetChild(j).gameObject.SetActive(false);
                    storeBtn.sprite = Resources.Load<Sprite>("imgs/logo");
                    storeBtn.SetNativeSize();
                }
                storeBtn.transform.GetChild(0).GetComponent<Image>().sprite = Resources.Load<Sprite>(mIsStore ? "imgs/store" : "imgs/renew");
                text.text = I18N.Get(mIsStore ? "STORE_NAME" : "SUBSCRIBE");
            }
            else if (c.name == "rateus")
            {
                rateUsBtn = c.GetComponent<Image>();
                text.text = I18N.Get("RATE_US");
            }
            else if (c.name == "redeemcode")
            {
                redeemBtn = c.GetComponent<Image>();         
                text.text = I18N.Get("REDEEM_CODE");
                // Hidden when the summary model exists and its DisabledThisInReview returns true
                // for "redeemcode"; RegisterEvent still attaches the handler to the hidden object.
                if (MainApp.SummaryModel.Instance != null && MainApp.SummaryModel.Instance.DisabledThisInReview("redeemcode"))
                {
                    redeemBtn.gameObject.SetActive(false);
                }
            }
            else if (c.name == "forparents")
            {
                forparentsBtn = c.GetComponent<Image>();
                text.text = I18N.Get("FOR_PARENTS");
            }
            else if (c.name == "userterms")
            {
                usertermsBtn = c.GetComponent<Image>();
                text.text = I18N.Get("TERMS_USE");
            }
            else if (c.name == "privacy")
            {
                privacyBtn = c.GetComponent<Image>();
                text.text = I18N.Get("PRIVACY_POLICE");
            }
            else if (c.name == "show")
            {
                showBtn = c.GetComponent<Image>();
                text.text = I18N.Get("SHOW_NAME");
            }
            else if (c.name == "closeBtn")
            {
                closeBtn = c.GetComponent<Image>();
            }
        }

        // Must follow the loop, because RegisterEvent wires only buttons whose fields are
        // non-null, and the loop is what fills them from the hierarchy.
        RegisterEvent();
        
        if (storeBtn && !I18N.isChinese)
        {
            purchasedIcon = storeBtn.transform.GetChild(2).GetComponent<Image>();
            purchasedIcon.gameObject.SetActive(mIsPurchased && mIsStore);
            // Example: a landscape screen in English loads imgs/purchased_l_en, and SetNativeSize
            // then sizes the badge to that sprite.
            purchasedIcon.sprite =  Resources.Load<Sprite>(string.Format("imgs/purchased_{0}_{1}",isLandscape ? "l" : "p",I18N.isChinese ? "zh" : "en"));
            purchasedIcon.SetNativeSize();
        }
    }

    /// <summary>
    /// Attaches an OnUpClick handler to each bound button and skips any null field, so a layout
    /// missing a child simply lacks that action.
    /// </summary>
    void RegisterEvent()
    {
        if (homeBtn)
        {
            homeBtn.gameObject
                .OnUpClick(OnClickHome);
        }

        if (musicBtn)
        {
            musicBtn.gameObject
                .OnUpClick(OnClickMusic);
        }

        if (followBtn)
        {
            followBtn.gameObject
                .OnUpClick(OnClickFollow);
        }

        if (contactBtn)
        {
            contactBtn.gameObject
                .OnUpClick(OnClickContact);
        }

        if (storeBtn && !I18N.isChinese)
        {
            storeBtn.gameObject
                .OnUpClick(OnClickStore);
        }

        if (rateUsBtn)
        {
            rateUsBtn.gameObject
                .OnUpClick(OnClickRate);
        }

        if (redeemBtn)
        {
            redeemBtn.gameObject
                .OnUpClick(OnClickRedeem);
        }

        if (forparentsBtn)
        {
            forparentsBtn.gameObject
                .OnUpClick(OnClickForParents);
        }

        if (usertermsBtn)
        {
            usertermsBtn.gameObject
                .OnUpClick(OnClickUserTerms);
        }

        if (privacyBtn)
        {
            privacyBtn.gameObject
                .OnUpClick(OnClickPrivacy);
        }

        if (showBtn)
        {
            showBtn.gameObject
                .OnUpClick(OnClickShow);
        }

        if (closeBtn)
        {
            closeBtn.gameObject
                .OnUpClick(OnClickCloseBtn);
        }
    }

    void OnClickHome(GameObject o, UnityEngine.EventSystems.PointerEventData pointerEventData)
    {
        DOBtnCommonThings(homeBtn);
        if (mOnClickHome != null) mOnClickHome();
    }

    void OnClickMusic(GameObject o, UnityEngine.EventSystems.PointerEventData pointerEventData)
    {
        DOBtnCommonThings(musicBtn);
        // Mute state comes from the global listener volume, which counts as muted when it is
        // within Mathf.Epsilon of zero. Unmuting sets the volume to 1, not to an earlier level,
        // and WJSound2D.Mute is kept in step. SetMusicIcon runs last so the icon shows the new
        // state.
        var isMuted = Mathf.Abs(AudioListener.volume) < Mathf.Epsilon;
        AudioListener.volume = isMuted ? 1 : 0;
        WJSound2D.Mute = !isMuted;
        SetMusicIcon();
    }

    void OnClickFollow(GameObject o, UnityEngine.EventSystems.PointerEventData pointerEventData)
    {
        DOBtnCommonThings(followBtn);
        WJUtils.OpenURL(mFollowUrl, false);
    }

    void OnClickContact(GameObject o, UnityEngine.EventSystems.PointerEventData pointerEventData)
    {
        DOBtnCommonThings(contactBtn);
        WJUtils.CallAction_Void(2, mContactUrl);
    }

    void OnClickStore(GameObject o, UnityEngine.EventSystems.PointerEventData pointerEventData)
    {
        // isClose is true, so the panel closes before mOnClickStore runs.
        DOBtnCommonThings(storeBtn,true);
        if (mOnClickStore != null) mOnClickStore();
    }

    void OnClickRate(GameObject o, UnityEngine.EventSystems.PointerEventData pointerEventData)
    {
        DOBtnCommonThings(rateUsBtn);
        // Only the rate URL is supplied; the first two arguments are empty strings.
        WJUtils.PromptForRating(string.Empty, string.Empty, mRateUsUrl, false);
    }

    void OnClickRedeem(GameObject o, UnityEngine.EventSystems.PointerEventData pointerEventData)
    {
        DOBtnCommonThings(redeemBtn,true);
        // Closes this panel first, then opens the redeem dialog with the current orientation, the
        // redeem callback from Show, the stored canvas and no origin transform.
        RedeemCodeManager.Show(Screen.width > Screen.height,mOnRedeemUsed,mRenderCanvas,null);
    }

    void OnClickForParents(GameObject o, UnityEngine.EventSystems.PointerEventData pointerEventData)
    {
        DOBtnCommonThings(forparentsBtn);
        WJUtils.OpenURL(mForParentsUrl, true);
    }

    void OnClickUserTerms(GameObject o, UnityEngine.EventSystems.PointerEventData pointerEventData)
    {
        DOBtnCommonThings(usertermsBtn);
        WJUtils.OpenURL(mUserTermsUrl, true);
    }

    void OnClickPrivacy(GameObject o, UnityEngine.EventSystems.PointerEventData pointerEventData)
    {
        DOBtnCommonThings(privacyBtn);
        WJUtils.OpenURL(mPrivacyUrl, true);
    }

    void OnClickShow(GameObject o, UnityEngine.EventSystems.PointerEventData pointerEventData)
    {
        DOBtnCommonThings(showBtn,true);
        // Closes the panel, then opens the award dialog for the app id given to Show.
        WJUtils.ShowAwardDialog(mAppId,"http://www.awards.example/award/award_show.action");
    }

    void OnClickCloseBtn(GameObject o, UnityEngine.EventSystems.PointerEventData pointerEventData)
    {
        // Close does not go through DOBtnCommonThings, so OnClickedBtn is not raised for it.
        PlaySound("close");
        Close();
    }

    /// <summary>
    /// Shared first step of the button handlers: raises OnClickedBtn with the button name, kills
    /// DOTween tweens on the image and plays the button sound. When isClose is true it also closes
    /// the panel.
    /// </summary>
    void DOBtnCommonThings(Image btn,bool isClose = false)
    {
        if (OnClickedBtn != null) OnClickedBtn(btn.gameObject.name);

        btn.DOKill();
        PlaySound("button");
        if (isClose) Close();
    }

    void SetMusicIcon()
    {
        // Uses the same near-zero volume test as OnClickMusic, so the icon matches the listener
        // volume at the moment of the call.
        musicIcon.sprite = Mathf.Abs(AudioListener.volume) < Mathf.Epsilon ? mMusicOff : mMusicOn;
    }
}
