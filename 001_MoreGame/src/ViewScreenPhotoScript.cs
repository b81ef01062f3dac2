/*
 * Shows a photo with show, save and share buttons and tracks one share per day. A share tap stores
 * today's date and marks the panel as shared. When the app returns to the foreground,
 * OnWillEnterForeground reports a finished share once, guarded by a saved done flag. Show resets
 * that flag and shows the gift bubble whenever the stored share date is not today.
 */
using TORVILOR.MODULE;
using TORVILOR.MODULE.DailyBonus;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using MoreGame;
using System;

public class ViewScreenPhotoScript : BasePanel
{
    public RawImage photo;
    public IconTextButton showBtn;
    public IconTextButton saveBtn;
    public IconTextButton shareBtn;
    public Image bubble;

    private Action<Texture2D> mOnShowClicked;
    private Action<Texture2D> mOnSaveClicked;
    private Action<Texture2D> mOnShareClicked;
    private Action mOnShareFinished;
    private Texture2D mShowingPhoto;
    private const string SHARE_DATE_KEY = "share_date_key";
    private const string SHARE_DONE_KEY = "share_done_key";
    private bool isShared = false;

    protected override IEnumerator Start()
    {
        if (WJApplication.AppInstance)
        {
            // Removing before adding keeps each handler subscribed once even if this runs again.
            WJApplication.AppInstance.onApplicationDidEnterBackground -= OnEnterBackground;
            WJApplication.AppInstance.onApplicationWillEnterForeground -= OnWillEnterForeground;
            WJApplication.AppInstance.onApplicationDidEnterBackground += OnEnterBackground;
            WJApplication.AppInstance.onApplicationWillEnterForeground += OnWillEnterForeground;
        }

        // The lambdas read the fields when clicked, so they use the values Show set when the panel
        // was opened.
        showBtn.Set(null, "SHOW_NAME", () => 
        {
            mOnShowClicked(mShowingPhoto);
        }, 0);

        saveBtn.Set(null, "SAVE_PHOTO", () => 
        {
            mOnSaveClicked(mShowingPhoto);
        }, 0);

        shareBtn.Set(null, "SHARE_PHOTO", () => 
        {
            // Writing today's date here hides the bubble the next time the panel is shown today.
            PlayerPrefs.SetString(SHARE_DATE_KEY, G.GetDateString());
            isShared = true;
            mOnShareClicked(mShowingPhoto);
        }, 0);

        return base.Start();
    }

    public void Show(Texture2D showingPhoto, Texture2D bubleGift, Action<Texture2D> onShowClicked,
        Action<Texture2D> onSaveClicked, Action<Texture2D> onShareClicked,
        Action onShareFinished,
        Transform tran = null)
    {
        mOnShowClicked = onShowClicked;
        mOnSaveClicked = onSaveClicked;
        mOnShareClicked = onShareClicked;
        mShowingPhoto = showingPhoto;
        mOnShareFinished = onShareFinished;
        mOrigin = tran;
        photo.texture = mShowingPhoto;
        int width = mShowingPhoto.width;
        int height = mShowingPhoto.height;
        // Scales the container by the shorter side over 800 and divides the photo size by the same
        // factor, so the photo ends up at 0.68 of its pixel size. For example, 1600x1200 gives
        // scale 1.5 and sizeDelta about 725x544, which displays as 1088x816.
        float scale = Mathf.Min(width, height) / 800f;
        container.localScale = Vector3.one * scale;
        photo.rectTransform.sizeDelta = new Vector2(width, height) * 0.68f / scale;
      
        // A missing key reads as empty and differs from today, so the bubble shows and the done
        // flag is reset to 0. The bubble's first child must carry a RawImage.
        if (PlayerPrefs.GetString(SHARE_DATE_KEY, string.Empty) != G.GetDateString())
        {
            bubble.gameObject.SetActive(true);
            var bubbleImage = bubble.transform.GetChild(0).GetComponent<RawImage>();
            bubbleImage.texture = bubleGift;
            bubbleImage.SetNativeSize();
            PlayerPrefs.SetInt(SHARE_DONE_KEY, 0);
        }
        else
        {
            bubble.gameObject.SetActive(false);
        }
        StartCoroutine(Open(tran));
    }

    private Event OnEnterBackground()
    {
        return null;
    }

    /// <summary>
    /// Returning to the app after a share tap counts as a finished share, once per reset of the
    /// done flag.
    /// </summary>
    private Event OnWillEnterForeground()
    {

        // isShared belongs to this panel, so returning to the foreground without tapping share
        // here reports nothing.
        if (isShared && PlayerPrefs.GetInt(SHARE_DONE_KEY,0) != 1 && mOnShareFinished != null)
        {
            PlayerPrefs.SetInt(SHARE_DONE_KEY, 1);
            mOnShareFinished();
        }
        return null;
    }

    /// <summary>
    /// Unsubscribing stops the app object from calling handlers on a destroyed panel.
    /// </summary>
    void OnDestroy()
    {
        if (WJApplication.AppInstance)
        {
            WJApplication.AppInstance.onApplicationDidEnterBackground -= OnEnterBackground;
            WJApplication.AppInstance.onApplicationWillEnterForeground -= OnWillEnterForeground;
        }
    }
}
