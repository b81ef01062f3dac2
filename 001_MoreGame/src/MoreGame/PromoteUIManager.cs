/*
 * Keeps the cross-promotion more-game buttons off the screen while another ad kind is showing, and
 * opens the in-house interstitial. On the GOOGLE_PLAY channel, InitCallback hooks six WJUtils ad
 * events. Each handler sets one static flag and calls CheckAdStatus. CheckAdStatus rescans the
 * visible big more-game buttons, hides them while two or more ad kinds are on screen, and brings
 * them back once none is. ShowAds chooses at random between that interstitial and Chartboost.
 */
using System;
using System.Collections.Generic;
using ContainerCoreMain;
using TORVILOR;
using UnityEngine;
using Random = UnityEngine.Random;

namespace MoreGame
{
public class PromoteUIManager
{

    /// <summary>
    /// The live interstitial panel; while it still exists (not destroyed), ShowInterstitial refuses
    /// to open another one.
    /// </summary>
    private static GameObject interstitialObject;

    private static bool isBannerShow;
    private static bool isMoreGameShow;
    private static bool isInterstitialShow;
    private static bool isRewardShow;

    static MoreGameBigButton[] moregameScripts;

    /// <summary>
    /// More-game buttons that CheckAdStatus has hidden, kept so the same objects can be reactivated
    /// once no ad is showing; the list is emptied after that.
    /// </summary>
    private static List<MoreGameBigButton> closedScripts = new List<MoreGameBigButton>();

    /// <summary>
    /// How many of the three flags (more-game, banner, interstitial) were true at the last
    /// CheckAdStatus, from 0 to 3.
    /// </summary>
    private static int showCount;
    
    public static void InitCallback ()
    {
        // Only this channel gets the handlers; elsewhere CheckAdStatus is never triggered,
        // showCount stays 0, and isMoreGameCanShow depends on the enabled setting alone.
        if (WJUtils.GetChannelName() == "GOOGLE_PLAY")
        {
            WJUtils.OnBannerShow += delegate
            {
                Debug.Log("PROMOTE: OnBannerShow");
                isBannerShow = true;
                CheckAdStatus();
            };
            
            WJUtils.OnBannerHide += delegate
            {
                Debug.Log("PROMOTE: OnBannerHide");
                isBannerShow = false;
                CheckAdStatus();
            };
            
            WJUtils.OnInterstitialStart += delegate
            {
                Debug.Log("PROMOTE: OnInterstitialStart");
                isInterstitialShow = true;
                CheckAdStatus();
            };
            
            WJUtils.OnInterstitialStop += delegate
            {
                Debug.Log("PROMOTE: OnInterstitialStop");
                isInterstitialShow = false;
                CheckAdStatus();
            };
            
            WJUtils.OnMoreGameShow += delegate
            {
                Debug.Log("PROMOTE: OnMoreGameShow");
                isMoreGameShow = true;
                CheckAdStatus();
            };
            
            WJUtils.OnMoreGameHide += delegate
            {
                Debug.Log("PROMOTE: OnMoreGameHide");
                isMoreGameShow = false;
                CheckAdStatus();
            };
        }
    }


    static void CheckMoreGameStatus()
    {
        // The flag set by the more-game events is overwritten here by what is actually visible, so
        // buttons hidden below count as not showing.
        moregameScripts = EmbededMoreGameScript.GetAllVisibleBigMoreGame(null);
        isMoreGameShow = moregameScripts.IsNotEmpty();
    }
    
    static void CheckAdStatus()
    {
        CheckMoreGameStatus();
        // Each bool becomes 0 or 1. Example: a banner appears while a button is visible, which
        // gives 2, so the buttons are hidden. On the next check they are no longer visible, the
        // count is 1 and nothing changes. When the banner hides, the count is 0 and they are
        // reactivated.
        showCount = Convert.ToInt16(isMoreGameShow) + Convert.ToInt16(isBannerShow) + Convert.ToInt16(isInterstitialShow);
        
        Debug.Log("PROMOTE: showing count = " + showCount);
        
        // A count of exactly 1 matches neither branch, so a single ad kind is left alone and
        // buttons hidden earlier stay hidden.
        if (showCount > 1)
        {
            foreach (var script in moregameScripts)
            {
                // Unity's bool test on the component skips buttons that have already been
                // destroyed.
                if (script && script.gameObject)
                {
                    Debug.Log("PROMOTE: close " + script.gameObject.name);
                    
                    script.gameObject.SetActive(false);
                    closedScripts.Add(script);
                }
            }
        } else if (showCount <= 0 && closedScripts.IsNotEmpty())
        {
            foreach (var script in closedScripts)
            {
                if (script && script.gameObject)
                {
                    Debug.Log("PROMOTE: open " + script.gameObject.name);
                    script.gameObject.SetActive(true);
                }
            }
            
            // Cleared after reopening so the same buttons are not reactivated again on later
            // checks.
            closedScripts.Clear();
        }
    }
    
    public static bool isMoreGameCanShow
    {
        get
        {
            if (WJUtils.GetChannelName() == "GOOGLE_PLAY")
            {
                // Besides the enabled setting, no tracked ad kind may have been showing at the
                // last check.
                return PromoteManager.Instance.isMoreGameEnabled && showCount <= 0;    
            }
            else
            {
                return PromoteManager.Instance.isMoreGameEnabled;  
            }
        }
    }
    
    public static void ShowAds(WJAdUtils.ChartboostLevel location)
    {
        
        // With int bounds the upper value 4 is excluded, giving 0 to 3, so one call in four tries
        // the in-house interstitial first; when it cannot show, Chartboost is used, as in the
        // other three cases.
        if (Random.Range(0, 4) == 0)
        {
            if (!ShowInterstitial())
            {
                WJAdUtils.ShowChartboost(location);
            }
        }
        else
        {
            WJAdUtils.ShowChartboost(location);   
        }
    }
    
    public static bool ShowInterstitial()
    {
        if (interstitialObject)
        {
            return false;            
        }
        
        if (!PromoteManager.Instance.isInterstitialReady)
        {
            Debug.Log("INTERSTITIAL: failed to show interstitial <--- Not data or cached ready");
            
            return false;
        }

        string prefabNameFormat = "InterstitialPanel{0}_{1}";
        
        bool isLandscape = Screen.width > Screen.height;
        bool isPlayVideo = PromoteManager.Instance.isIntertitialVideo;
        
        // Example: a video on a landscape screen loads "InterstitialPanelVid_L"; a picture on a
        // portrait or square screen (width not greater than height) loads
        // "InterstitialPanelPic_P".
        GameObject interstitialPrefab =
            Resources.Load<GameObject>(string.Format(prefabNameFormat, isPlayVideo ? "Vid" : "Pic", isLandscape ? "L" : "P"));
        
        interstitialObject = GameObject.Instantiate(interstitialPrefab);
        // Kept alive across scene loads, so a scene change does not free the slot checked at the
        // top.
        GameObject.DontDestroyOnLoad(interstitialObject);
    
        // Tells the native side that an interstitial started, with the fields joined by "#$#".
        WJUtils.Native_Callback(string.Format("{0}#$#{1}#$#{2}", 0, "crosspromote", WJUtils._ACTION_VOID_CALLBACK_INTERSTITIAL_START));
    
        if (isPlayVideo)
        {
            InterstitialVideoPanel script = interstitialObject.GetComponent<InterstitialVideoPanel>();
            DisplayInterstitialModel model = PromoteManager.Instance.GetInterstitialDisplayModel();
        
            script.SetData(model);
        }
        else
        {
            InterstitialPicPanel script = interstitialObject.GetComponent<InterstitialPicPanel>();
            DisplayInterstitialModel model = PromoteManager.Instance.GetInterstitialDisplayModel();
        
            script.SetData(model);
        }

        // Cleared only after the display model has been fetched and handed to the panel.
        PromoteManager.Instance.currentInterstitial = null;

        return true;
    }
}
}
