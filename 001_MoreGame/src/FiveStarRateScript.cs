/*
 * Shows a rating prompt that scales in from zero, opens `url` on tap and saves the tap time, then
 * reveals a close button after a countdown. `IsShowRate` gates the whole flow and also fills
 * `data`, which `Start` later reads for the countdown length. The app's foreground event checks
 * the saved tap time to decide whether the rating is finished.
 */
using System;
using System.Collections;
using DG.Tweening;
using TORVILOR;
using TORVILOR.MODULE;
using TORVILOR.MODULE.FiveStarsRate;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Rating prompt. Tapping it opens the store page and records the time. When the app first returns
/// to the foreground after that, more than REWARD_TIME seconds later, the rating is stored as done
/// and OnFinishRate fires.
/// </summary>
public class FiveStarRateScript : MonoBehaviour
{
    private const string RATE_KEY = "Is_Reviewed_Store";
    private const string RATE_TIME_KEY = "FiveStartRewardTime";
    private const int REWARD_TIME = 5;

    public RawImage closeBtn;

    public Action OnFinishRate;

    public string url;

    private bool isChinese;

    private IEnumerator Start()
    {
        isChinese = WJChannelUtils.GetLanguageByChannel() == SystemLanguage.Chinese;
        // Both start at zero scale, so nothing is visible if the object is destroyed just below.
        transform.localScale = Vector3.zero;
        closeBtn.transform.localScale = Vector3.zero;

        if (!IsShowRate())
        {
            Destroy(gameObject);
            yield break;
        }
        
        if (WJApplication.AppInstance)
        {
            // Removing the handlers before adding them keeps them from being attached twice.
            WJApplication.AppInstance.onApplicationDidEnterBackground -= OnEnterBackground;
            WJApplication.AppInstance.onApplicationWillEnterForeground -= OnWillEnterForeground;
            WJApplication.AppInstance.onApplicationDidEnterBackground += OnEnterBackground;
            WJApplication.AppInstance.onApplicationWillEnterForeground += OnWillEnterForeground;
        }


        yield return transform.DOScale(Vector3.one, 0.3f).WaitForCompletion();
        
        EventTriggerListener.Get(gameObject).OnUnityClick.AddListener(() =>
        {
            if (WJUtils.IsNetworkAvailable())
            {
                // This is checked again on each tap because the rating may have been finished
                // since the prompt appeared.
                if (IsShowRate())
                {
                    // The time is written with the current culture's format and read back by
                    // `DateTime.TryParse` in `OnWillEnterForeground`.
                    PlayerPrefs.SetString(RATE_TIME_KEY, DateTime.Now.ToString());
                    WJUtils.OpenURL(url, false);
                }
            }
            else
            {
                WJUtils.ShowMessageBox(I18N.Get("CHECK_NETWORK"));
            }
        });

        // The countdown comes from the model that `IsShowRate` loaded, and falls back to
        // REWARD_TIME seconds.
        if (data != null)
        {
            yield return new WaitForSeconds(data.buttCloseCountdown);
        }
        else
        {
            yield return new WaitForSeconds(REWARD_TIME);
        }
        
        // The close listener is attached only after the countdown, so the hidden button cannot
        // close the prompt early.
        EventTriggerListener.Get(closeBtn.gameObject).OnUnityClick.AddListener(() =>
        {
            transform.DOScale(0f, 0.3f).OnComplete(() => { Destroy(gameObject); });
        });

        closeBtn.transform.DOScale(1f, 0.5f);
    }

    private RewardModel data;

    /// <summary>
    /// Both handlers return `Event` to match the application delegates, and always return null.
    /// </summary>
    private Event OnEnterBackground()
    {
        return null;
    }

    private Event OnWillEnterForeground()
    {
        if (!IsShowRate())
        {
            return null;
        }

        var dateString = PlayerPrefs.GetString(RATE_TIME_KEY, string.Empty);
        if (DateTime.TryParse(dateString, out var date))
        {
            // The tap time counts for the first return only.
            PlayerPrefs.DeleteKey(RATE_TIME_KEY);
            // For example, a tap at 10:00:00 and a return at 10:00:03 gives 3 seconds, which is
            // not more than 5, so nothing is stored and the key is already gone until the next
            // tap.
            var time = (DateTime.Now - date).TotalSeconds;
            if (time > REWARD_TIME)
            {
                PlayerPrefs.SetInt(RATE_KEY, 1);
                OnFinishRate?.Invoke();
                Debug.Log("===> Reward 5 star rate");
            }
        }

        return null;
    }


    private bool IsShowRate()
    {
        // Once RATE_KEY is 1, the prompt never shows again and the lookup below is skipped.
        if (PlayerPrefs.GetInt(RATE_KEY, 0) == 1)
        {
            return false;
        }

        var dataStr = WJUtils.CallAction_Retstr(148, string.Empty);

        try
        {
            // Any exception, from parsing or from reading the field of a null result, is caught
            // and hides the prompt.
            data = JsonUtility.FromJson<RewardModel>(dataStr);
            return data.ifButtShow;
        }
        catch (Exception)
        {
            return false;
        }
    }

    private void OnDestroy()
    {
        if (WJApplication.AppInstance)
        {
            WJApplication.AppInstance.onApplicationDidEnterBackground -= OnEnterBackground;
            WJApplication.AppInstance.onApplicationWillEnterForeground -= OnWillEnterForeground;
        }
    }
}
