/*
 * Shows the end card of a video interstitial, with a game icon, name, description, background
 * picture and a play button. SetData stores the model and the two callbacks and points both
 * WebImages at PromoteManager's texture fetch and cache hooks. The tap handlers wired in Start
 * read those stored values only when a tap happens.
 */
using UnityEngine;
using MoreGame;
using System;
using UnityEngine.UI;
using ContainerCoreMain;

public class FinalPanel : MonoBehaviour
{
    public WebImage bgImage;
    public WebImage gameIcon;
    public Text gameName;
    public Text gameDesc;

    public Image playBtn;
    public Text playText;

    public Image closeBtn;

    DisplayInterstitialModel model;

    Action onClickClose;
    Action onClickPlay;
    // Use this for initialization
    void Start()
    {
        playText.text = I18N.Get("TAP_TO_PLAY");
        closeBtn.gameObject.OnUpClick(delegate
        {
            if (onClickClose != null)
            {
                onClickClose();
            }
        }, true);

        playBtn.gameObject.OnUpClick(delegate
        {
            // The play button and the background share one handler. Each reports a click with the
            // model's video and picture fields, then runs onClickPlay. The model is read at tap
            // time, so SetData must run before the first tap.
            PromoteManager.Instance.ReportAd(model.packageName, "click", model.pictureId, "inner", "inter", "inner", string.Empty, model.videoName, model.videoId, model.pictureName);
            if (onClickPlay != null)
            {
                onClickPlay();
            }
        }, false);

        bgImage.gameObject.OnUpClick(delegate
        {
            PromoteManager.Instance.ReportAd(model.packageName, "click", model.pictureId, "inner", "inter", "inner", string.Empty, model.videoName, model.videoId, model.pictureName);
            if (onClickPlay != null)
            {
                onClickPlay();
            }
        }, false);
    }

    /// <summary>
    /// In both WebImages the fetch and cache hooks are assigned before url. The two callbacks are
    /// only stored here and are called by the handlers set up in Start.
    /// </summary>
    public void SetData(DisplayInterstitialModel model, Action onClickClose, Action onClickPlay)
    {
        this.model = model;
        gameName.text = model.gameName;
        gameDesc.text = model.gameDesc;
        gameIcon.fetchImageAction = PromoteManager.Instance.GetTexture;
        gameIcon.cacheImageAction = PromoteManager.Instance.OnTextureFetched;
        gameIcon.url = model.gameIconUrl;
        this.onClickPlay = onClickPlay;
        this.onClickClose = onClickClose;
        bgImage.fetchImageAction = PromoteManager.Instance.GetTexture;
        bgImage.cacheImageAction = PromoteManager.Instance.OnTextureFetched;
        bgImage.url = model.bgUrl;
    }
}
