using System;
using UnityEngine;

/// <summary>
/// The game's bridge to the phone's own side (channel, native actions, ads, sharing) and a set of
/// shared helpers. Native calls go through WJNative, the player's platform plug-in.
/// </summary>
public class WJUtils
{
    public delegate void MoreGameButtonClickedCallbackDelegate();

    /// <summary>
    /// Raised when the more-games button is clicked (reported by the native side with action
    /// _ACTION_VOID_MOREGAME_BUTTON_CLICK).
    /// </summary>
    public static event MoreGameButtonClickedCallbackDelegate OnMoreGameButtonClickedCallback;

    /// <summary>Raised when a banner ad shows (native action _ACTION_VOID_CALLBACK_BANNER_START).</summary>
    public static event Action OnBannerShow;
    /// <summary>Raised when the banner ad goes (native action _ACTION_VOID_CALLBACK_BANNER_STOP).</summary>
    public static event Action OnBannerHide;
    /// <summary>Raised when an interstitial starts (native action _ACTION_VOID_CALLBACK_INTERSTITIAL_START).</summary>
    public static event Action OnInterstitialStart;
    /// <summary>Raised when an interstitial closes (native action _ACTION_VOID_CALLBACK_INTERSTITIAL_STOP).</summary>
    public static event Action OnInterstitialStop;
    /// <summary>Raised when an interstitial fails to play (native action _ACTION_VOID_CALLBACK_INTERSTITIAL_FAIL).</summary>
    public static event Action OnInterstitialFail;
    /// <summary>Raised when a big more-games button shows (InvokeMoreGameEvent(true)).</summary>
    public static event Action OnMoreGameShow;
    /// <summary>Raised when a big more-games button goes (InvokeMoreGameEvent(false)).</summary>
    public static event Action OnMoreGameHide;
    /// <summary>Raised when a get-free reward video closes: its unlock key and 1 when rewarded.</summary>
    public static event Action<string, int> OnGetFreeRewardVideoClose;

    /// <summary>Asks the native side to show its exit page, where the player confirms quitting.</summary>
    public const int ACTION_VOID_CONFIRM_QUIT = 16;
    /// <summary>Asks the native side for a Chartboost interstitial; the param is the location.</summary>
    public const int ACTION_VOID_CHARTBOOST = 31;
    public const int _ACTION_VOID_CALLBACK_INTERSTITIAL_START = 119;
    public const int _ACTION_VOID_CALLBACK_INTERSTITIAL_STOP = 120;
    public const int _ACTION_VOID_CALLBACK_INTERSTITIAL_FAIL = 121;
    public const int _ACTION_VOID_CALLBACK_BANNER_START = 153;
    public const int _ACTION_VOID_CALLBACK_BANNER_STOP = 154;
    public const int _ACTION_VOID_MOREGAME_BUTTON_CLICK = 146;
    public const int _ACTION_RETSTR_TORVILOR_ANDROID_NATIVE_VERSION = 136;

    /// <summary>
    /// Depth-first search below (and including) root for a GameObject with the given name,
    /// inactive children included. Returns null when there is none.
    /// </summary>
    public static GameObject FindGameObjectByNameInAllChildren(GameObject root, string name)
    {
        if (root == null)
            return null;
        if (root.name == name)
            return root;
        foreach (Transform child in root.transform)
        {
            GameObject found = FindGameObjectByNameInAllChildren(child.gameObject, name);
            if (found != null)
                return found;
        }
        return null;
    }

    /// <summary>
    /// Even-odd test: whether pt lies inside the polygon (its vertices in order, the last joined to
    /// the first). An empty polygon holds no point.
    /// </summary>
    public static bool IsPointInPoly(Vector2 pt, Vector2[] polygon)
    {
        bool inside = false;
        for (int i = 0, j = polygon.Length - 1; i < polygon.Length; j = i++)
        {
            if ((polygon[i].y > pt.y) != (polygon[j].y > pt.y)
                && pt.x < (polygon[j].x - polygon[i].x) * (pt.y - polygon[i].y) / (polygon[j].y - polygon[i].y) + polygon[i].x)
                inside = !inside;
        }
        return inside;
    }

    /// <summary>
    /// The point c of the segment p0-p1 closest to p. t is where the perpendicular from p falls on
    /// the line (0 at p0, 1 at p1); returns true when it falls within the segment.
    /// </summary>
    public static bool ClosestPointOnLine(Vector2 p, Vector2 p0, Vector2 p1, out Vector2 c, out float t)
    {
        Vector2 d = p1 - p0;
        float len2 = d.sqrMagnitude;
        t = len2 > 0f ? Vector2.Dot(p - p0, d) / len2 : 0f;
        c = p0 + d * Mathf.Clamp01(t);
        return t >= 0f && t <= 1f;
    }

    /// <summary>Whether the first physics hit under the screen point, seen by the main camera, is go (or one of its children).</summary>
    public static bool IsScreenPointHitGameObject(Vector3 screenPos, GameObject go, bool includeChildren)
    {
        RaycastHit hit;
        return IsScreenPointHitGameObject(screenPos, go, Camera.main, out hit, includeChildren);
    }

    /// <summary>Whether the first physics hit under the screen point, seen by the camera, is go (or one of its children).</summary>
    public static bool IsScreenPointHitGameObject(Vector3 screenPos, GameObject go, Camera camera, out RaycastHit hit, bool includeChildren)
    {
        if (!Physics.Raycast(camera.ScreenPointToRay(screenPos), out hit))
            return false;
        return hit.transform.gameObject == go || (includeChildren && hit.transform.IsChildOf(go.transform));
    }

    const int SinTableSize = 4096;
    static readonly float[] s_SinTable = BuildSinTable();

    static float[] BuildSinTable()
    {
        float[] table = new float[SinTableSize];
        for (int i = 0; i < SinTableSize; i++)
            table[i] = Mathf.Sin(i * Mathf.PI * 2f / SinTableSize);
        return table;
    }

    /// <summary>
    /// Sine of an angle in radians, read from a table of 4096 steps per turn: cheap enough to run
    /// for every vertex of a mesh each frame.
    /// </summary>
    public static float HighPerformanceSin(float f)
    {
        return s_SinTable[(int)(f * (SinTableSize / (Mathf.PI * 2f))) & (SinTableSize - 1)];
    }

    /// <summary>The store channel this build was made for, e.g. GOOGLE_PLAY, APP_STORE, XIAOMI.</summary>
    public static string GetChannelName()
    {
        return WJNative.GetChannelName();
    }

    /// <summary>Tells the native Android side which protocol version the game speaks.</summary>
    public static void SetTorvilorNativeAndroidVersion(int version)
    {
        WJNative.SetTorvilorNativeAndroidVersion(version);
    }

    public static void CallAction_Void(int action, string param)
    {
        WJNative.CallAction_Void(action, param);
    }

    public static string CallAction_Retstr(int action, string param)
    {
        return WJNative.CallAction_Retstr(action, param);
    }

    /// <summary>
    /// Opens a link through the native side; isInApp opens it inside the app (a web page) rather
    /// than in the store or browser.
    /// </summary>
    public static void OpenURL(string url, bool isInApp)
    {
        WJNative.OpenURL(url, isInApp);
    }

    public static bool IsNetworkAvailable()
    {
        return WJNative.IsNetworkAvailable();
    }

    /// <summary>Shows a native message box with the text and an OK button.</summary>
    public static void ShowMessageBox(string message)
    {
        WJNative.ShowMessageBox(message);
    }

    /// <summary>Shows the native more-games dialog.</summary>
    public static void ShowMoreGameDialog(string title, string url)
    {
        WJNative.ShowMoreGameDialog(title, url);
    }

    /// <summary>Reports to the native side that a more-games entry of the type (a MoreGameType name) showed.</summary>
    public static void ReportMoreGameShow(string type)
    {
        WJNative.ReportMoreGame("show", type);
    }

    /// <summary>Reports to the native side that a more-games entry of the type was clicked.</summary>
    public static void ReportMoreGameClick(string type)
    {
        WJNative.ReportMoreGame("click", type);
    }

    /// <summary>Raises OnMoreGameShow (isShow) or OnMoreGameHide.</summary>
    public static void InvokeMoreGameEvent(bool isShow)
    {
        Action handler = isShow ? OnMoreGameShow : OnMoreGameHide;
        if (handler != null)
            handler();
    }

    /// <summary>Whether a rewarded video is loaded and can be played now.</summary>
    public static bool IsGetFreeRewardVideoReady(bool showingCheck)
    {
        return WJNative.IsRewardVideoReady(showingCheck);
    }

    /// <summary>
    /// Plays a rewarded video for the unlock key. When it closes, the key is unlocked when the video
    /// was watched to its end (and locked when not), then OnGetFreeRewardVideoClose is raised.
    /// </summary>
    public static void PlayGetFreeRewardVideo(string unlockKey)
    {
        WJNative.PlayRewardVideo(unlockKey, watched =>
        {
            SetGetFreeUnlocked(unlockKey, watched);
            if (OnGetFreeRewardVideoClose != null)
                OnGetFreeRewardVideoClose(unlockKey, watched ? 1 : 0);
        });
    }

    const string GET_FREE_UNLOCKED_PREFIX = "GetFreeUnlocked_";

    /// <summary>Whether the last rewarded video played for the key was watched (kept in PlayerPrefs).</summary>
    public static bool IsGetFreeUnlocked(string tag)
    {
        return PlayerPrefs.GetInt(GET_FREE_UNLOCKED_PREFIX + tag, 0) == 1;
    }

    public static void SetGetFreeUnlocked(string tag, bool isUnlocked)
    {
        PlayerPrefs.SetInt(GET_FREE_UNLOCKED_PREFIX + tag, isUnlocked ? 1 : 0);
    }

    /// <summary>
    /// Asks the native side to prompt the player to rate the app at url (empty title and message
    /// keep the native texts).
    /// </summary>
    public static void PromptForRating(string title, string message, string url, bool force)
    {
        WJNative.PromptForRating(title, message, url, force);
    }

    /// <summary>Asks the native side to show the app's award page at url.</summary>
    public static void ShowAwardDialog(string appId, string url)
    {
        WJNative.ShowAwardDialog(appId, url);
    }

    /// <summary>The id of this device, as the native side gives it.</summary>
    public static string GetDeviceUID()
    {
        return WJNative.GetDeviceUID();
    }

    /// <summary>The app's bundle id (package name), e.g. com.example.game.</summary>
    public static string GetAppBundleID()
    {
        return WJNative.GetAppBundleID();
    }

    /// <summary>
    /// Entry for messages from the native side, formatted "result#$#source#$#action".
    /// </summary>
    public static void Native_Callback(string message)
    {
        string[] parts = message.Split(new[] { "#$#" }, StringSplitOptions.None);
        int action;
        if (parts.Length < 3 || !int.TryParse(parts[2], out action))
        {
            Debug.LogError("Native_Callback: bad message " + message);
            return;
        }
        switch (action)
        {
            case _ACTION_VOID_MOREGAME_BUTTON_CLICK:
                if (OnMoreGameButtonClickedCallback != null)
                    OnMoreGameButtonClickedCallback();
                break;
            case _ACTION_VOID_CALLBACK_INTERSTITIAL_START:
                if (OnInterstitialStart != null)
                    OnInterstitialStart();
                break;
            case _ACTION_VOID_CALLBACK_INTERSTITIAL_STOP:
                if (OnInterstitialStop != null)
                    OnInterstitialStop();
                break;
            case _ACTION_VOID_CALLBACK_INTERSTITIAL_FAIL:
                if (OnInterstitialFail != null)
                    OnInterstitialFail();
                break;
            case _ACTION_VOID_CALLBACK_BANNER_START:
                if (OnBannerShow != null)
                    OnBannerShow();
                break;
            case _ACTION_VOID_CALLBACK_BANNER_STOP:
                if (OnBannerHide != null)
                    OnBannerHide();
                break;
        }
    }
}
