/*
 * Runs the countdown, skip, mute and click handling of a video interstitial. Start sets the texts
 * and wires the buttons. SetData stores the model and three callbacks, points the player at a
 * cached local file when one exists, and reports a "show". Update first waits until the player
 * reports a nonzero duration. Once SetData has run, it counts down whole seconds, fires
 * onVideoFinished after the end, and reveals skip when the model allows it.
 */
using System.IO;
using ContainerCoreMain;
using DG.Tweening;
using MoreGame;
using RenderHeads.Media.AVProVideo;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Button = UnityEngine.UI.Button;
using Image = UnityEngine.UI.Image;

public class VideoPlayPanel : MonoBehaviour
{

    public DisplayUGUI video;
    
    public Image timeBtn;
    public Text timeText;
    
    public Image soundBtn;
    public Image soundBtnMark;
    
    public Image skipBtn;
    public Text skipText;
    
    public Graphic blockBtn;

    public WebImage gameIcon;
    public Text gameName;
    public Text gameDesc;

    public Image playBtn;
    public Text playText;
    
    /// <summary>
    /// Video length in seconds; it stays 0 until the player knows it, and while it is 0 Update does
    /// nothing else.
    /// </summary>
    float duration;
    /// <summary>
    /// Set in Start, so both the countdown and the skip delay are measured from Start rather than
    /// from SetData.
    /// </summary>
    float startTime;
    float t;
    
    string videoUrl;

    float videoSkipDelay;

    bool isInited;

    DisplayInterstitialModel model;

    System.Action onVideoFinished;

    System.Action onClickSkip;

    System.Action onClickPlay;
    
    void Start ()
    {
        startTime = Time.unscaledTime;

        // Placeholder until Update writes the real remaining seconds.
        timeText.text = "30";

        skipText.text = I18N.Get("SKIP");

        playText.text = I18N.Get("TAP_TO_PLAY");
        
        soundBtnMark.gameObject.SetActive(false);

        // The blocking area and the video itself act the same way: they report a click with the
        // model's ids, then run onClickPlay. Both read model, which SetData assigns.
        blockBtn.gameObject.OnUpClick((o, data) =>
            {
                PromoteManager.Instance.ReportAd(model.packageName, "click", model.pictureId, "inner",
                    "inter", "inner", string.Empty,
                    model.videoName, model.videoId, model.pictureName);
                
                if (onClickPlay != null)
                {
                    onClickPlay();
                }
            }, false);

        video.gameObject.OnUpClick((o, data) =>
        {
            PromoteManager.Instance.ReportAd(model.packageName, "click", model.pictureId, "inner",
                "inter", "inner", string.Empty,
                model.videoName, model.videoId, model.pictureName);
            
            if (onClickPlay != null)
            {
                onClickPlay();
            }
        }, false);

        // Hidden until Update finds that the skip delay has passed.
        skipBtn.gameObject.SetActive(false);
        skipBtn.gameObject.OnUpClick((o, data) =>
        {
            if (onClickSkip != null)
            {
                onClickSkip();
            }
        }, true);

        soundBtn.gameObject.OnUpClick((o, data) =>
        {
            // The mark doubles as the mute state: visible means audio is muted.
            soundBtnMark.gameObject.SetActive(!soundBtnMark.gameObject.activeSelf);
            video._mediaPlayer.Control.MuteAudio(soundBtnMark.gameObject.activeSelf);
        }, true);
    }

    void Update ()
    {
        if (Mathf.Abs(duration) < Mathf.Epsilon)
        {
            // GetDurationMs gives milliseconds; for example, 30500 becomes 30.5.
            duration = video._mediaPlayer.Info.GetDurationMs() / 1000f;
            return;
        }

        if (!isInited)
            return;

        t = Time.unscaledTime - startTime;
        if (t <= duration)
        {
            // Remaining time is truncated: a duration of 30.5 with t at 12.8 shows 17.
            timeText.text = ((int) (duration - t)).ToString();
        }
        else
        {
            // Runs on every frame once the elapsed time passes the duration, not just once.
            if (onVideoFinished != null)
            {
                onVideoFinished();
            }
            timeText.text = "0";
        }

        // Once shown, the skip button is never hidden again here.
        if (model.isShowSkip && t >= videoSkipDelay)
        {
            skipBtn.gameObject.SetActive(true);
        }
    }
    
    public void SetData(DisplayInterstitialModel model, System.Action onVideoFinished, System.Action onClickSkip, System.Action onClickPlay)
    {
        this.model = model;
        
        // Any event that carries an error code reports an interstitial failure to the native side
        // and closes the panel through the skip callback passed to this call.
        video._mediaPlayer.Events.AddListener(delegate(MediaPlayer player, MediaPlayerEvent.EventType eventType, ErrorCode errorCode)
        {
            if (errorCode != ErrorCode.None)
            {
                WJUtils.Native_Callback(string.Format("{0}#$#{1}#$#{2}", 0, "crosspromote", WJUtils._ACTION_VOID_CALLBACK_INTERSTITIAL_FAIL));

                if (onClickSkip != null)
                {
                    onClickSkip();
                }
                
                Debug.LogError("Video Play Error===>" + errorCode);
                return;
            }
        });
        
        // Without a cached file, the player keeps whatever location and path it already had.
        if (File.Exists(PromoteManager.Instance.GetVideoFullLocalPath(model.videoUrl)))
        {
            videoUrl = PromoteManager.Instance.GetVideoShortLocalPath(model.videoUrl);
            video._mediaPlayer.m_VideoLocation = MediaPlayer.FileLocation.RelativeToPeristentDataFolder;
            video._mediaPlayer.m_VideoPath = videoUrl;
        }

        gameName.text = model.gameName;
        gameDesc.text = model.gameDesc;
        
        gameIcon.fetchImageAction = PromoteManager.Instance.GetTexture;
        gameIcon.cacheImageAction = PromoteManager.Instance.OnTextureFetched;
        gameIcon.url = model.gameIconUrl;
        
        this.onVideoFinished = onVideoFinished;
        this.onClickSkip = onClickSkip;
        this.onClickPlay = onClickPlay;
        
        PromoteManager.Instance.ReportAd(model.packageName, "show", model.pictureId, "inner",
            "inter", "inner", string.Empty,
            model.videoName, model.videoId, model.pictureName);
        
        this.videoSkipDelay = model.videoSkipDelay;
        
        // Set last, so Update's countdown starts only after the model and callbacks are in place.
        isInited = true;
    }
}
