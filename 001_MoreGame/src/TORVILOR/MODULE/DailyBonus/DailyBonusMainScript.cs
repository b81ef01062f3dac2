/*
 * Runs a daily-bonus popup through one of two flows chosen in Start: a row of day tiles where the
 * player claims a gift, or a gift box opened by tapping. The box flow is used once C.GotDayInx
 * reaches 4 and coinNums has entries. Both flows use panelMask to block input during animations
 * and fingerHint to point at the next target. Both wire their close, thanks and get-more buttons
 * through SetPanelBtnActions. The get-more button plays a reward video tagged with mDayGetFreeKey
 * or mBoxGetFreeKey, and OnFreeRewardVideoClose uses that key to claim the next day or open the
 * next box. The close paths end in DoPanelClose, which fades out, hands mTheGift to DoGiftToLoot
 * and destroys the object.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using Spine.Unity;
using UnityEngine.UI;
using ContainerCoreMain;
using TORVILOR.MODULE;
using TORVILOR;

namespace TORVILOR.MODULE.DailyBonus
{
  /// <summary>
  /// Start runs once per instance and DoPanelClose destroys the object, so each instance shows the
  /// panel only once; itemIcons, boxGiftIcons and coinNums are not serialized and must be assigned
  /// before Start reads them.
  /// </summary>
  public class DailyBonusMainScript: MonoBehaviour
  {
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
    
    [Space(20)]
    [Header("Box Panel Objects")]
    public GameObject boxPanel;
    public Text boxPanelTitle;
    public Text boxThanksBtn;
    public Text boxCoinText;
    
    [Header("The character root")]
    public RectTransform charRoot;

    public Graphic closeBtn;

    [Header("Day Panel Objects")]
    
    public CanvasGroup dayPanel;
    
    /// <summary>
    /// Tile i is shown with itemIcons[i] and C.GetItemState(i), so itemIcons needs at least
    /// days.Length entries.
    /// </summary>
    public BonusItemScript[] days;

    [NonSerialized]
    public Action<Graphic> DoGiftToLoot;
    public FingerHintScript fingerHint;
    public Image getMoreBtn;
    public RawImage videoIcon;
    public Text btnText;
    public Text btnText1;
    public Text btnText2;
    public RawImage giftItem;
    
    [Space(20)]
    [Header("Gift Panel Objects")]
    public GameObject giftPanel;

    public RectTransform giftRoot;
    
    [NonSerialized]
    public Texture2D[] itemIcons;
    [NonSerialized]
    public Texture2D[] boxGiftIcons;
    [NonSerialized]
    public int[] coinNums;

    public RectTransform panelMask;

    public Text panelTitle;

    public Text thanksBtn;

    [NonSerialized]
    public Action OnHideCharacter;

    [NonSerialized]
    public Action OnPanelOpen;

    [NonSerialized]
    public Action OnDailyPanelClose;

    [NonSerialized]
    public Action<int> OnStartPlayGetFreeRewardVideo;

    /// <summary>
    /// Second argument tags the claim: 0 for tapping a day tile, 1 for a day reclaimed by video, 2
    /// for tapping the box, 3 for a box opened by video; the first is C.GotDayInx for days and
    /// mToOpenIndex for the box.
    /// </summary>
    [NonSerialized]
    public Action<int, int> OnSaveGiftClaimed;

    [System.Obsolete("已过时，请使用OnVideoPlayedCallback")]
    public Action<int> OnVideoPlayed;

    /// <summary>
    /// Called with 1 and C.GotDayInx for the day key, otherwise with 3 and mToOpenIndex, plus
    /// whether the unlock succeeded.
    /// </summary>
    public Action<int, int, bool> OnVideoPlayedCallback;
    
    /// <summary>
    /// Each key is passed to PlayGetFreeRewardVideo and compared again in OnFreeRewardVideoClose to
    /// tell which flow the finished video belongs to.
    /// </summary>
    private static readonly string mBoxGetFreeKey = "BoxGetGift";
    private static readonly string mDayGetFreeKey = "DayGetGift";
    
    private string _layerName;

    /// <summary>
    /// SetAutoKill(false) keeps these looping scale tweens alive after they are paused, so
    /// UpdateGetBtnState can pause and resume them many times.
    /// </summary>
    private Tweener getBtnAnim;

    private Tweener boxGetBtnAnim;

    /// <summary>
    /// theDay is the tile found in the PreGot state; mTheGift is the graphic handed to DoGiftToLoot
    /// and is replaced each time a new gift is claimed.
    /// </summary>
    private BonusItemScript theDay = null;
    private Graphic mTheGift = null;
    
    /// <summary>
    /// The first access adds an AudioSource, and later accesses get that same component.
    /// </summary>
    private AudioSource mAudioSource {
      get {
        return this.GetOrAddComponent<AudioSource>();
      }
    }

    public string LayerName {
      get {
        return _layerName;
      }
      set {
        _layerName = value;
        // GetComponentsInChildren without includeInactive skips canvases under inactive objects,
        // and canvases added later are not updated; DoDaysPanel sets its first child's canvas
        // again and passes LayerName to each tile.
        var canvasArr = gameObject.GetComponentsInChildren<Canvas>();
        foreach (var canvas in canvasArr) {
          canvas.sortingLayerName = value;
        }
      }
    }

    private int mToOpenIndex = 0;
    
    /// <summary>
    /// Wraps the open count over the icons: with 3 icons, mToOpenIndex 4 gives 1. An empty array
    /// yields 0.
    /// </summary>
    private int BoxOpenIndex {
      get {
        if (boxGiftIcons.Length <= 0) return 0;
        return mToOpenIndex % boxGiftIcons.Length;
      }
    }

    public bool isLandscape = false;

    private IEnumerator Start()
    {
      // 预先将按钮设置为缩小
      getMoreBtn.transform.localScale = Vector3.zero;

      // 显示遮罩
      panelMask.gameObject.SetActive(true);
      
      PlaySound(C.GetSoundName(C.AUDIO_COME_TOMORROW));
      
      //天数大于3，显示玩家领取的统计
      if (C.GotDayInx >= 4) {
        // With C.GotDayInx at 4 or more but no coin amounts, the panel skips both flows and closes
        // at once.
        if (coinNums.IsNotEmpty()) {
          yield return DoBoxPanel();
        } else {
          yield return DoPanelClose();
        }
      } else {
        
        yield return DoDaysPanel();
      }
      
      // 关闭遮罩
      panelMask.gameObject.SetActive(false);
      
      // The video-close handler is attached only after the chosen flow's setup returns; removing
      // it in OnDestroy is harmless even if it was never attached.
      yield return null;
      
      // 监听看视频
      WJUtils.OnGetFreeRewardVideoClose += OnFreeRewardVideoClose;
      if (OnPanelOpen != null) {
        OnPanelOpen();
      }
    }

    #region Box Panel

    IEnumerator DoBoxPanel() {
      boxPanelTitle.text = C.PanelTitle;
      boxPanelTitle.font = C.GetFont();

      boxThanksBtn.text = C.BtnThanksText;
      boxThanksBtn.font = C.GetFont();
      
      fingerHint.HideFinger();

      boxGiftRoot.gameObject.SetActive(false);

      boxPanel.gameObject.SetActive(true);
      boxAnim.gameObject.SetActive(true);
      boxCloseBtn.gameObject.SetActive(false);
      boxThanksBtn.gameObject.SetActive(false);
      boxGetMoreBtn.gameObject.SetActive(false);
      
      boxAnim.transform.localScale = Vector3.zero;

      // 显示盒子
      yield return boxAnim.transform.DOScale(Vector3.one * 0.8f, 0.3f).SetEase(Ease.OutBack).WaitForCompletion();

      // 监听打开盒子
      EventTriggerListener.Get(boxAnim.gameObject).OnUnityClick.RemoveAllListeners();
      // Clearing first keeps a repeated setup from stacking a second handler on the box.
      EventTriggerListener.Get(boxAnim.gameObject).OnUnityClick.AddListener(OnClickGiftBox);

      // 只设置跳动动画，做待机用
      boxAnim.AnimationState.SetAnimation(1, "aniIdle", true);
      
      // 手指指向盒子
      fingerHint.SetFingerClickTarget(boxAnim.transform, Vector3.zero);
      
      // The buttons get their click actions two seconds after the box appears; they stay inactive
      // until DoBoxClaimGift shows them.
      yield return new WaitForSeconds(2);
      
      SetPanelBtnActions(boxCloseBtn, boxThanksBtn, boxGetMoreBtn, HideBoxPanelBtns);
    }
    #endregion

    #region Day Panel
    IEnumerator DoDaysPanel()
    {
      dayPanel.gameObject.SetActive(true);
      // Expects the day panel's first child to carry a Canvas.
      dayPanel.transform.GetChild(0).GetComponent<Canvas>().sortingLayerName = LayerName;

      panelTitle.text = C.PanelTitle;
      panelTitle.font = C.GetFont();

      thanksBtn.text = C.BtnThanksText;
      thanksBtn.font = C.GetFont();
   
      // Buttons are wired here while hidden; OnDayGiftFinishMove makes them visible after the gift
      // move ends.
      SetPanelBtnActions(closeBtn, thanksBtn, getMoreBtn, HideGiftPanelBtns);

      giftPanel.SetActive(false);
      closeBtn.gameObject.SetActive(false);
      thanksBtn.gameObject.SetActive(false);
      getMoreBtn.gameObject.SetActive(false);

      for (int i = 0; i < days.Length; ++i)
      {
        
        var state = C.GetItemState(i);
        // If several tiles report PreGot, the last one wins.
        if (state == ItemState.PreGot) {
          theDay = days[i];
        }
        
        // Passes three callbacks to the tile: one when the claim animation starts,
        // OnDayGiftFinishMove when the move ends, and an empty one. Tiles start C.QuarterSecond
        // apart.
        StartCoroutine(
          days[i].Show(
            LayerName,
            I18N.Font(true),
            C.GetNameOfDay(i),
            C.GetNameOfDayColor(i),
            itemIcons[i],
            state,
            blockBg,
            itemBg,
            giftRoot,
            () => {
              // 当执行领取奖励的动画时，就视为点过了
              
              // 显示遮罩
              panelMask.gameObject.SetActive(true);
              
              // After the claim is recorded, every tile's state is read again from C, because the
              // claim changes more than one tile.
              C.SetItemGot();
              if (OnSaveGiftClaimed != null) {
                OnSaveGiftClaimed(C.GotDayInx, 0);
              }
              for (int j = 0; j < days.Length; ++j)
              {
                // 在领取过程中，由于第七天的特殊排布，可能有些格子已经不在其位置
                days[j].SetState(C.GetItemState(j));
              }
              giftPanel.SetActive(true);
              PlaySound("bling1");
              fingerHint.HideFinger();
            },
            OnDayGiftFinishMove,
            () => { }));
        yield return C.QuarterSecond;
      }

      // Until a video reclaim replaces it, the gift handed to DoGiftToLoot is the PreGot tile's
      // item.
      mTheGift = theDay.item;
      
      fingerHint.SetFingerClickTarget(theDay.item.transform, new Vector3(0.3f, -0.4f));
      
      yield return null;

    }

    IEnumerator OnDayGiftFinishMove() {
      PlaySound(C.GetSoundName(C.AUDIO_CHEERS_GIFT));
      // On the last day there is no next tile for DoReclaimDayGift, so the panel closes. With 7
      // days, C.GotDayInx 6 skips the get-more offer.
      if (C.GotDayInx >= days.Length - 1) {
        closeBtn.gameObject.SetActive(false);
        thanksBtn.gameObject.SetActive(false);
        getMoreBtn.gameObject.SetActive(false);
        yield return DoPanelClose();
      } else {
        closeBtn.gameObject.SetActive(true);
        thanksBtn.gameObject.SetActive(true);
        getMoreBtn.gameObject.SetActive(true);
        getMoreBtn.transform.localScale = Vector3.one;
        getMoreBtn.transform.DOKill();
        // Pulses between scale 1 and 1.2 forever, back and forth, every 0.3 s.
        getBtnAnim = getMoreBtn.rectTransform.DOScale(1.2f, 0.3f).SetEase(Ease.Linear).SetLoops(-1, LoopType.Yoyo).SetAutoKill(false);
        closeBtn.transform.localScale = Vector3.zero;
        // Forcing the update sets the icon, text and sprite even when the texture name already
        // matches.
        UpdateState(true);
        // Thanks text starts fully transparent and fades in after the two-second wait.
        var oriColor = thanksBtn.color;
        oriColor.a = 0;
        thanksBtn.color = oriColor;
        getMoreBtn.transform.localScale = Vector3.one;
        getMoreBtn.color = Color.white;

        Vector3 offset = isLandscape ? new Vector3(2.4f, -0.2f, 0) : new Vector3(1.0f, -0.2f, 0);
        // The first callback ignores show changes; the second reports whether a reward video is
        // ready.
        fingerHint.SetFingerClickTarget(getMoreBtn.transform, offset, (bool isShow)=>{
        }, ()=>{
          return WJUtils.IsGetFreeRewardVideoReady(false);
        });
        
        yield return new WaitForSeconds(2);
        
        yield return thanksBtn.DOFade(1f, 0.5f).WaitForCompletion();
        // Grows the close button back from the zero scale set above.
        yield return closeBtn.transform.DOScale(1f, 0.5f).SetEase(Ease.OutBack);
        panelMask.gameObject.SetActive(false);
      }
    }

    /// <summary>
    /// Polls video readiness every frame so the get-more buttons switch between ready and
    /// connecting states on their own.
    /// </summary>
    private void Update() {
      UpdateState(false);
    }

    private void UpdateState(bool forceUpdate) {
      var isNetworkOK = WJUtils.IsGetFreeRewardVideoReady(false);
      if (getMoreBtn.gameObject.activeInHierarchy) {
        UpdateGetBtnState(getMoreBtn, videoIcon, btnText, btnText1, btnText2, getBtnAnim, isNetworkOK, forceUpdate);
      }
      if (boxGetMoreBtn.gameObject.activeInHierarchy) {
        UpdateGetBtnState(boxGetMoreBtn, boxVideoIcon, boxBtnText, boxBtnText1, boxBtnText2, boxGetBtnAnim, isNetworkOK, forceUpdate);
      }
    }

    /// <summary>
    /// When a video is ready, shows the two GET_FREE lines in brown; otherwise shows CONNECTING in
    /// grey. Existing alpha is kept so running fades are not undone.
    /// </summary>
    private void SetBtnText(Text btnText, Text btnText1, Text btnText2, bool isNetworkOK = false) {
      btnText.text = isNetworkOK ? string.Empty : I18N.Get("CONNECTING");
      btnText.font = I18N.Font(true);
      btnText1.text = isNetworkOK ? I18N.Get("GET_FREE1") : string.Empty;
      btnText1.font = I18N.Font(true);
      btnText2.text = isNetworkOK ? I18N.Get("GET_FREE2") : string.Empty;
      btnText2.font = I18N.Font(true);
      if (isNetworkOK) {
        btnText1.color = new Color(0.67f, 0.396f, 0.09f, btnText1.color.a);
        btnText2.color = btnText1.color;
      } else {
        btnText.color = new Color(0.286f, 0.286f, 0.286f, btnText.color.a);
      }
    }

    /// <summary>
    /// The current look is read back from the icon's texture name: "_cn" marks Chinese, "_s" marks
    /// the not-ready icon. Resources load only on a mismatch or when forced. Example: ready and
    /// Chinese loads "ClaimCoin/ads_cn", not ready and not Chinese loads "ClaimCoin/ads_s". The new
    /// name then matches, so later frames do nothing.
    /// </summary>
    private void UpdateGetBtnState(Image getBtn, RawImage videoIcon, Text btnText, Text btnText1, Text btnText2, Tweener getBtnAnim, bool isNetworkOK, bool forceUpdate = false) {
      var iscn = videoIcon.texture.name.Contains("_cn");
      var isLocal = !videoIcon.texture.name.Contains("_s");
      if (iscn != I18N.isChinese || isLocal != isNetworkOK || forceUpdate) {
        videoIcon.texture = Resources.Load<Texture2D>("ClaimCoin/ads" + (isNetworkOK ? string.Empty : "_s") + (I18N.isChinese ? "_cn" : string.Empty));
        SetBtnText(btnText, btnText1, btnText2, isNetworkOK);
        
        if (isNetworkOK) {
          getBtnAnim.Play();
          getBtn.sprite = Resources.Load<Sprite>("ClaimCoin/f04");
        } else {
          getBtnAnim.Pause();
          getBtn.sprite = Resources.Load<Sprite>("ClaimCoin/f03");
        }
      }
    }

    /// <summary>
    /// Replaces any earlier click handler on the object instead of adding another.
    /// </summary>
    private void SetClickAction(GameObject go, Action action) {
      EventTriggerListener.Get(go).OnUnityClick.RemoveAllListeners();
      EventTriggerListener.Get(go).OnUnityClick.AddListener(action.Invoke);
    }
    
    /// <summary>
    /// Close and thanks each drop their own listener on the first tap, so hideAction runs once,
    /// after a 0.2 s shake. The get-more branch picks the video key by checking whether the button
    /// is the day panel's field.
    /// </summary>
    private void SetPanelBtnActions(Graphic closeBtn, Graphic thanksBtn, Graphic getMoreBtn, Action hideAction) {
      SetClickAction(closeBtn.gameObject, () => {
        EventTriggerListener.Get(closeBtn.gameObject).OnUnityClick.RemoveAllListeners();
        closeBtn.rectTransform.DOShakeScale(0.2f, 0.3f, 50, 90, true).OnComplete(()=> {
          hideAction();
        });
      });
      SetClickAction(thanksBtn.gameObject, () => {
        EventTriggerListener.Get(thanksBtn.gameObject).OnUnityClick.RemoveAllListeners();
        thanksBtn.rectTransform.DOShakeScale(0.2f, 0.3f, 50, 90, true).OnComplete(()=> {
          hideAction();
        });
      });
      
      if (getMoreBtn == this.getMoreBtn) {
        SetClickAction(getMoreBtn.gameObject, () => {
          fingerHint.HideFinger();
          // With no video ready, a tap only hides the finger and nothing plays.
          if (WJUtils.IsGetFreeRewardVideoReady(false)) {
            // 显示遮罩
            panelMask.gameObject.SetActive(true);

            if (OnStartPlayGetFreeRewardVideo != null) {
              OnStartPlayGetFreeRewardVideo(0);
            }
            WJUtils.PlayGetFreeRewardVideo(mDayGetFreeKey);
          }
        });
      } else {
        SetClickAction(getMoreBtn.gameObject, () => {
          fingerHint.HideFinger();
          if (WJUtils.IsGetFreeRewardVideoReady(false)) {
            // 显示遮罩
            panelMask.gameObject.SetActive(true);
            if (OnStartPlayGetFreeRewardVideo != null) {
              OnStartPlayGetFreeRewardVideo(1);
            }
            WJUtils.PlayGetFreeRewardVideo(mBoxGetFreeKey);
          }
        });
      }
    }

    void OnDestroy()
    {
      // 取消订阅
      WJUtils.OnGetFreeRewardVideoClose -= OnFreeRewardVideoClose;
    }

    /// <summary>
    /// The success flag comes from WJUtils.IsGetFreeUnlocked for the key, and both callbacks are
    /// told the result before any animation starts.
    /// </summary>
    void OnFreeRewardVideoClose(string getFreeLockKey, int rewarded)
    {
      var rewardGetResult = WJUtils.IsGetFreeUnlocked(getFreeLockKey);
      
      if (OnVideoPlayed != null) {
        if (rewardGetResult) {
          OnVideoPlayed(1);
        } else {
          OnVideoPlayed(0);
        }
      }

      if (OnVideoPlayedCallback != null) {
        if (getFreeLockKey == mDayGetFreeKey) {
          OnVideoPlayedCallback(1, C.GotDayInx, rewardGetResult);
        } else {
          OnVideoPlayedCallback(3, mToOpenIndex, rewardGetResult);
        }
      }
      
      // 领取成功，执行领取的动画
      if (rewardGetResult) {

        // 显示遮罩
        panelMask.gameObject.SetActive(true);

        fingerHint.HideFinger();
        
        var isDay = getFreeLockKey == mDayGetFreeKey;
        var isBox = getFreeLockKey == mBoxGetFreeKey;
        if (isDay) {
          StartCoroutine(DoReclaimDayGift());
        } else if (isBox) {
          // Incremented before saving and opening, so BoxOpenIndex picks the next icon; the 0.6 s
          // delay replays idle before the open animation.
          mToOpenIndex++;
          if (OnSaveGiftClaimed != null) {
            OnSaveGiftClaimed(mToOpenIndex, 3);
          }
          StartCoroutine(DoBoxClaimGift(0.6f));
        }
      } else {
        // Without a reward the mask comes off again so the panel stays usable.
        panelMask.gameObject.SetActive(false);
      }
    }

    /// <summary>
    /// Puts the current day's item back on its own tile background, then plays the next tile's
    /// got-effect, which becomes the gift to loot.
    /// </summary>
    IEnumerator DoReclaimDayGift() {

      getMoreBtn.transform.localScale = Vector3.zero;
      yield return thanksBtn.DOFade(0, 0.2f).WaitForCompletion();
      
      yield return null;
      
      var theGotDay = days[C.GotDayInx];
      var item = theGotDay.item;
      item.transform.SetParent(theGotDay.itemBg.transform);
      // With no texture there is nothing to size, so input is unblocked and the reclaim stops.
      if (item.texture == null) {
        panelMask.gameObject.SetActive(false);
        yield break;
      }
      item.transform.localPosition = Vector3.zero;
      // Scales the item to fit the orientation's item bounds, keeping its aspect.
      item.rectTransform.sizeDelta = isLandscape ? item.texture.BestFit(C.ITEM_BOUND.x, C.ITEM_BOUND.y).size : item.texture.BestFit(C.ITEM_BOUND_PORTRAIT.x, C.ITEM_BOUND_PORTRAIT.y).size;
      var canvas = item.GetComponent<Canvas>();
      if (canvas) {
        // Turning off the override lets the item sort with its tile's canvas again.
        canvas.overrideSorting = false;
      }

      // Read before C.SetItemGot. OnDayGiftFinishMove offers the video only while C.GotDayInx is
      // below days.Length - 1, which kept this index inside days when the button was shown.
      var theNextGotDay = days[C.GotDayInx + 1];
      C.SetItemGot();
      if (OnSaveGiftClaimed != null) {
        OnSaveGiftClaimed(C.GotDayInx, 1);
      }

      yield return theNextGotDay.DoGotEffect();

      mTheGift = theNextGotDay.item;
      
      for (int j = 0; j < days.Length; ++j)
      {
        // 在领取过程中，由于第七天的特殊排布，可能有些格子已经不在其位置
        days[j].SetState(C.GetItemState(j));
      }

      // 关闭遮罩
      panelMask.gameObject.SetActive(false);
    }

    /// <summary>
    /// Requires a Canvas on this same object.
    /// </summary>
    public void SetCamera(Camera camera) {
      GetComponent<Canvas>().worldCamera = camera;
    }
    #endregion

    void PlaySuccessParticle() 
    {
      successParticle.gameObject.SetActive(true);
          
      successParticle.LayerName = LayerName;
      // A fixed order of 200 inside the panel's sorting layer.
      successParticle.LayerValue = 200;
    }

    void PlaySound(string clipName)
    {
      AudioClip clip = Resources.Load<AudioClip>("Sounds/" + clipName);
      // A missing clip is skipped, and a new sound is dropped while another is still playing.
      if (clip && this.mAudioSource.isPlaying == false) {
        this.mAudioSource.PlayOneShot(clip);
      }
    }


    /// <summary>
    /// Listeners are removed before the fades so a second tap during the half-second fade cannot
    /// start another close.
    /// </summary>
    void HideGiftPanelBtns() {
      fingerHint.HideFinger();
      EventTriggerListener.Remove(closeBtn);
      EventTriggerListener.Remove(thanksBtn);
      EventTriggerListener.Remove(getMoreBtn);
      closeBtn.DOFade(0, 0.5f);
      thanksBtn.DOFade(0, 0.5f);
      getMoreBtn.DOFade(0, 0.5f);
      
      videoIcon.DOFade(0, 0.5f);
      btnText.DOFade(0, 0.5f);
      btnText1.DOFade(0, 0.5f);
      btnText2.DOFade(0, 0.5f);
      
      var giftGraphic = giftRoot.gameObject.GetComponent<Graphic>();
      // DoKill stops any running tweens on the gift graphic before it fades.
      giftGraphic.DOKill();
      giftGraphic.DOFade(0f, 0.5f);
      
      StartCoroutine(DoPanelClose());
    }
    
    void HideBoxPanelBtns() {
      fingerHint.HideFinger();
      EventTriggerListener.Remove(boxCloseBtn);
      EventTriggerListener.Remove(boxThanksBtn);
      EventTriggerListener.Remove(boxGetMoreBtn);
      boxCloseBtn.DOFade(0, 0.5f);
      boxThanksBtn.DOFade(0, 0.5f);
      boxGetMoreBtn.DOFade(0, 0.5f);
      
      boxVideoIcon.DOFade(0, 0.5f);
      boxBtnText.DOFade(0, 0.5f);
      boxBtnText1.DOFade(0, 0.5f);
      boxBtnText2.DOFade(0, 0.5f);
      
      // Unlike the day version, the box version also fades the panel title.
      boxPanelTitle.DOFade(0, 0.5f);
      
      var giftGraphic = boxGiftRoot.gameObject.GetComponent<Graphic>();
      giftGraphic.DOKill();
      giftGraphic.DOFade(0f, 0.5f);
      
      StartCoroutine(DoPanelClose());
    }
    
    /// <summary>
    /// Fades dayPanel's alpha over 0.5 s, waits 2.2 s, then destroys the object. Destroy takes
    /// effect at the end of the frame, so HideFinger and OnDailyPanelClose after it still run.
    /// </summary>
    private IEnumerator DoPanelClose()
    {
      PlaySound("bling2");
      PlaySuccessParticle();
      if (OnHideCharacter != null) {
        OnHideCharacter();
      }
      yield return DOTween.To(() => {
          return dayPanel.alpha;
        }, 
        t=> { 
          dayPanel.alpha = t;
        }, 
        0f, 
        0.5f
        ).WaitForCompletion();

      yield return new WaitForSeconds(2.2f);

      dayPanel.gameObject.SetActive(false);
      
      if (DoGiftToLoot != null) {
        DoGiftToLoot(mTheGift);
        Destroy(gameObject);
      } else {
        Destroy(gameObject);
      }

      fingerHint.HideFinger();
      
      if (OnDailyPanelClose != null) {
        OnDailyPanelClose();
      }
    }

    /// <summary>
    /// Tagged 2 for OnSaveGiftClaimed; the first open has no delay, later ones wait 1.3 s.
    /// </summary>
    void OnClickGiftBox()
    {
      // The box opens on one tap; later gifts come from the video.
      EventTriggerListener.Get(boxAnim.gameObject).OnUnityClick.RemoveAllListeners();
      if (OnSaveGiftClaimed != null) {
        OnSaveGiftClaimed(mToOpenIndex, 2);
      }
      
      PlaySound("Common_021");

      C.SaveClaimedDate();

      StartCoroutine(DoBoxClaimGift(0 == mToOpenIndex ? 0f: 1.3f));
    }

    /// <summary>
    /// Shows the buttons transparent, opens the box, scales the gift in, then moves the box off
    /// screen and fades the buttons in.
    /// </summary>
    private IEnumerator DoBoxClaimGift(float delay = 0f) {
      
      boxThanksBtn.gameObject.SetActive(true);
      boxCloseBtn.gameObject.SetActive(true);
      // The close button is given the thanks text's color with zero alpha too, so both fade in
      // together later.
      var oriColor = boxThanksBtn.color;
      oriColor.a = 0f;
      boxThanksBtn.color = oriColor;
      boxCloseBtn.color = oriColor;
      boxGetMoreBtn.gameObject.SetActive(true);
      
      // 更新两个button的状态
      UpdateState(true);
      
      boxGetMoreBtn.transform.localScale = Vector3.one;
      // 跳动
      boxGetMoreBtn.transform.DOKill();
      boxGetBtnAnim = boxGetMoreBtn.rectTransform.DOScale(1.2f, 0.3f).SetEase(Ease.Linear).SetLoops(-1, LoopType.Yoyo).SetAutoKill(false);
          
      boxGiftRoot.transform.localScale = Vector3.zero;
      
      fingerHint.HideFinger();

      PlaySound("bling1");
      
      // 构造出 Gift picture
      giftItem.gameObject.SetActive(true);
      giftItem.texture = boxGiftIcons[BoxOpenIndex];
      // The native size is immediately replaced by the best-fit size below.
      giftItem.SetNativeSize();
      giftItem.color = Color.white;
      giftItem.rectTransform.sizeDelta = isLandscape ? giftItem.texture.BestFit(C.ITEM_BOUND.x, C.ITEM_BOUND.y).size : giftItem.texture.BestFit(C.ITEM_BOUND_PORTRAIT.x, C.ITEM_BOUND_PORTRAIT.y).size;

      // A zero or negative coin amount hides the coin text.
      if (coinNums[BoxOpenIndex] > 0) {
        boxCoinText.gameObject.SetActive(true);
        boxCoinText.text = "+ " + coinNums[BoxOpenIndex];
        boxCoinText.font = C.GetFont();
      } else {
        boxCoinText.gameObject.SetActive(false);
      }
      
      boxGiftRoot.gameObject.SetActive(true);
      
      // Puts the box back in the center, since an earlier open moved it down by 2000.
      boxAnim.rectTransform.anchoredPosition = Vector2.zero;
      
      // 如果不是首次打开，需要等待
      if (delay != 0) {
        // For later opens, idle plays once during the delay before the open animation.
        boxAnim.AnimationState.SetAnimation(1, "aniIdle", false);
        yield return new WaitForSeconds(delay);
      }
      
      // 播放礼盒动画
      boxAnim.AnimationState.SetAnimation(1, "aniOpen", false);
      
      yield return boxGiftRoot.transform.DOScale(1f, 0.83f).SetEase(Ease.OutBack).WaitForCompletion();
      
      // 关闭遮罩
      panelMask.gameObject.SetActive(false);

      mTheGift = giftItem;
      
      // 播放闪亮动画
      giftItem.transform.DOScale(0.93f, 1f).SetEase(Ease.InOutSine).SetLoops(Int32.MaxValue, LoopType.Yoyo);
      
      // 移出画面
      yield return boxAnim.rectTransform.DOAnchorPosY(-2000, 0.5f).SetEase(Ease.InBack).SetDelay(0.2f).WaitForCompletion();

      PlaySound(C.GetSoundName(C.AUDIO_CHEERS_BOX));
      
      boxGetMoreBtn.transform.localScale = Vector3.one;
      boxGetMoreBtn.color = Color.white;
      
      // 显示按钮
      boxCloseBtn.DOFade(1, 0.5f).SetDelay(0.4f);
      yield return boxThanksBtn.DOFade(1, 0.5f).SetDelay(0.4f).WaitForCompletion();

      // Wider offset in landscape; the finger follows video readiness, as in the day flow.
      Vector3 offset = isLandscape ? new Vector3(2.4f, -0.2f, 0) : new Vector3(1.0f, -0.2f, 0);
      fingerHint.SetFingerClickTarget(boxGetMoreBtn.transform, offset, (bool isShow)=>{
      }, ()=>{
        return WJUtils.IsGetFreeRewardVideoReady(false);
      });
    }
  }
}
