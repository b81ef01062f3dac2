/*
 * Runs a video interstitial in two stages. The video panel shows first. When either of its finish
 * callbacks fires, the native side is told the interstitial stopped and the final panel takes
 * over. Closing the final panel sends the same stop message and destroys this object.
 */
using UnityEngine;
using MoreGame;
using UnityEngine.UI;

public class InterstitialVideoPanel : MonoBehaviour
{
    public VideoPlayPanel videoPanel;
    public FinalPanel finalPanel;
    public WebImage bgImage;
    DisplayInterstitialModel model;
    // Use this for initialization
    void Start()
    {
        videoPanel.gameObject.SetActive(true);
        finalPanel.gameObject.SetActive(false);
    }

    public void SetData(DisplayInterstitialModel model)
    {
        this.model = model;

        // The second and third arguments are identical callbacks. Either one hides the video and
        // shows the end card.
        videoPanel.SetData(model, () =>
        {
            WJUtils.Native_Callback(string.Format("{0}#$#{1}#$#{2}", "0", "crosspromote", WJUtils._ACTION_VOID_CALLBACK_INTERSTITIAL_STOP));
            videoPanel.gameObject.SetActive(false);
            finalPanel.gameObject.SetActive(true);
        }, () =>
        {
            WJUtils.Native_Callback(string.Format("{0}#$#{1}#$#{2}", "0", "crosspromote", WJUtils._ACTION_VOID_CALLBACK_INTERSTITIAL_STOP));
            videoPanel.gameObject.SetActive(false);
            finalPanel.gameObject.SetActive(true);
        }, OnClickPlay);

        finalPanel.SetData(model, () =>
        {
            WJUtils.Native_Callback(string.Format("{0}#$#{1}#$#{2}", "0", "crosspromote", WJUtils._ACTION_VOID_CALLBACK_INTERSTITIAL_STOP));
            Destroy(gameObject);
        }, OnClickPlay);
    }

    /// <summary>
    /// Only opens the store link. The click report comes from FinalPanel's own handlers.
    /// </summary>
    void OnClickPlay()
    {
        Debug.Log($"OpenURL:<color=blue>{model.appLink}</color>");
        WJUtils.OpenURL(model.appLink, false);
    }
}
