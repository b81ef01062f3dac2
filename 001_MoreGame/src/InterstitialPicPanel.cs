/*
 * Shows a picture-only interstitial that slides up into view and slides back down to close.
 * SetData builds the play and close actions from the model, loads the picture, picks the English
 * or Chinese button, starts the slide-in and reports a show. Taps on the picture or the download
 * button run the play action and then the Close coroutine. A tap on close runs only Close. Close
 * tells the native side the interstitial stopped and destroys the panel once the slide-out ends.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;
using MoreGame;
using UnityEngine.UI;
using System;
using UnityEngine.EventSystems;
using ContainerCoreMain;

public class InterstitialPicPanel : MonoBehaviour
{
    public Graphic close;
    public Graphic download;
    public WebImage image;

    public RawImage button_en;
    public RawImage button_zh;

    public RectTransform container;
    public RectTransform mask;
    static Func<DisplayInterstitialModel> getInterstitial;
    Action onClickPlay;
    Action onClickClose;
    // Use this for initialization
    private void Awake()
    {
        // The close, picture and download handlers are wired once in Awake. Picture and download
        // taps do the same thing: play, then close.
        close.gameObject.OnUpClick(delegate (GameObject o, PointerEventData data)
        {
            StartCoroutine(Close());
        }, true);
        image.gameObject.OnUpClick(delegate (GameObject o, PointerEventData data)
        {
            if (onClickPlay != null)
            {
                onClickPlay();
            }
            StartCoroutine(Close());
        }, true);

        download.gameObject.OnUpClick(delegate (GameObject o, PointerEventData data)
        {
            if (onClickPlay != null)
            {
                onClickPlay();
            }
            StartCoroutine(Close());
        }, true);
    }

    IEnumerator Close()
    {
        // The mask takes the taps during the slide-out, so the panel closes once.
        mask.gameObject.SetActive(true);
        // The native message joins three fields with "#$#": "0", "crosspromote" and the stop
        // action constant. It is sent as soon as closing begins, before the slide.
        WJUtils.Native_Callback(string.Format("{0}#$#{1}#$#{2}", "0", "crosspromote", WJUtils._ACTION_VOID_CALLBACK_INTERSTITIAL_STOP));
        // Moves the container to y = -1000 over 0.2 s and waits for the tween to complete.
        // onClickClose, which destroys the panel, therefore runs only after the panel has left the
        // view.
        yield return container
            .DOAnchorPosY(-1000, .2f)
            .SetEase(Ease.InCubic)
            .SetId("common_move")
            .WaitForCompletion();
        if (onClickClose != null)
        {
            onClickClose();
        }
    }

    public void SetData(DisplayInterstitialModel model)
    {
        // The play action reports the click and then opens the model's app link.
        onClickPlay = () =>
        {
            PromoteManager.Instance.ReportAd(model.packageName, "click", model.pictureId, "inner", "inter", "inner", string.Empty, string.Empty, string.Empty, model.pictureName);
            Debug.Log($"OpenURL:<color=blue>{model.appLink}</color>");
            WJUtils.OpenURL(model.appLink, false);
        };
        onClickClose = () =>
        {
            Destroy(gameObject);
        };
        // The container starts 1000 units down and rises to 0 in 0.2 s. The mask stays on until
        // OnComplete, so taps are blocked during the slide-in. Both slide tweens carry the id
        // "common_move".
        mask.gameObject.SetActive(true);
        image.fetchImageAction = PromoteManager.Instance.GetTexture;
        image.cacheImageAction = PromoteManager.Instance.OnTextureFetched;
        image.url = model.pictureId;
        button_en.gameObject.SetActive(!I18N.isChinese);
        button_zh.gameObject.SetActive(I18N.isChinese);
        container.localScale = Vector3.one;
        container.localPosition = Vector3.zero;
        container.anchoredPosition = new Vector2(0, -1000);
        container.DOAnchorPosY(0, .2f).SetEase(Ease.OutCubic)
            .OnComplete(() =>
            {
                mask.gameObject.SetActive(false);
            })
            .SetId("common_move");
        // The show, like the click, is reported with empty video fields because this is a
        // picture-only ad.
        PromoteManager.Instance.ReportAd(model.packageName, "show", model.pictureId, "inner", "inter", "inner", string.Empty, string.Empty, string.Empty, model.pictureName);
    }
}
