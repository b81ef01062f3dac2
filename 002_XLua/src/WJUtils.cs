using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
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
    /// <summary>
    /// Raised when the player answers the camera permission request: true when granted (native
    /// action _ACTION_VOID_CALLBACK_REQUEST_PERMISSION with result ACTION_RESULT_YES).
    /// </summary>
    public static event Action<bool> OnRequestCameraPermissionCallback;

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
    public const int _ACTION_VOID_CALLBACK_REQUEST_PERMISSION = 6002;
    public const string ACTION_RESULT_YES = "Y";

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

    /// <summary>
    /// Which side of the line from vS to vE the point p lies on: the cross product
    /// (vE - vS) x (p - vS), 0 on the line, positive on the left, negative on the right.
    /// </summary>
    public static float IsPointOnLine(Vector2 p, Vector2 vS, Vector2 vE)
    {
        return (vE.x - vS.x) * (p.y - vS.y) - (vE.y - vS.y) * (p.x - vS.x);
    }

    /// <summary>Where the line through p1 and p2 crosses the line through p3 and p4; Vector2.zero when they are parallel.</summary>
    public static Vector2 CalcLineIntersection(Vector2 p1, Vector2 p2, Vector2 p3, Vector2 p4)
    {
        Vector2 d1 = p2 - p1;
        Vector2 d2 = p4 - p3;
        float denominator = d1.x * d2.y - d1.y * d2.x;
        if (denominator == 0f)
            return Vector2.zero;
        float t = ((p3.x - p1.x) * d2.y - (p3.y - p1.y) * d2.x) / denominator;
        return p1 + d1 * t;
    }

    /// <summary>
    /// The polygon without the vertices that lie within tolerance of the segment between their
    /// neighbours (repeated points, near-straight runs); at least three vertices stay.
    /// </summary>
    public static void OptimizePolygon(Vector2[] coords, out Vector2[] poly, float tolerance = 1f)
    {
        List<Vector2> kept = new List<Vector2>(coords);
        bool removed = true;
        while (removed)
        {
            removed = false;
            for (int i = 0; i < kept.Count && kept.Count > 3; i++)
            {
                Vector2 c;
                float t;
                ClosestPointOnLine(kept[i], kept[(i + kept.Count - 1) % kept.Count], kept[(i + 1) % kept.Count], out c, out t);
                if ((kept[i] - c).magnitude <= tolerance)
                {
                    kept.RemoveAt(i--);
                    removed = true;
                }
            }
        }
        poly = kept.ToArray();
    }

    /// <summary>The angle between the two directions in degrees (0 to 180).</summary>
    public static float CalcIncludedAngle(Vector3 fromVector3, Vector3 toVector3)
    {
        return Vector3.Angle(fromVector3, toVector3);
    }

    /// <summary>The angle between the two directions in degrees (0 to 180).</summary>
    public static float CalcIncludedAngle(Vector2 fromVector2, Vector2 toVector2)
    {
        return Vector2.Angle(fromVector2, toVector2);
    }

    /// <summary>The world-space box around the renderers of the object and its children; a point at its position without any.</summary>
    public static Bounds CalcGamaObjectBoundsInWorld(GameObject targetGO)
    {
        Renderer[] renderers = targetGO.GetComponentsInChildren<Renderer>();
        if (renderers.Length == 0)
            return new Bounds(targetGO.transform.position, Vector3.zero);
        Bounds bounds = renderers[0].bounds;
        for (int i = 1; i < renderers.Length; i++)
            bounds.Encapsulate(renderers[i].bounds);
        return bounds;
    }

    /// <summary>
    /// val when it lies within rangeThresh0..rangeThresh1; below the range orConstant0, above it
    /// orConstant1.
    /// </summary>
    public static float Clamp(float val, float rangeThresh0, float rangeThresh1, float orConstant0, float orConstant1 = 2f)
    {
        if (val < rangeThresh0)
            return orConstant0;
        return val > rangeThresh1 ? orConstant1 : val;
    }

    public static float Sqrt(float f)
    {
        return Mathf.Sqrt(f);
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

    /// <summary>Cosine of an angle in radians, from the sine table a quarter turn on.</summary>
    public static float HighPerformanceCos(float f)
    {
        return HighPerformanceSin(f + Mathf.PI * 0.5f);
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

    /// <summary>
    /// Whether a rewarded video is loaded and can be played now (for the item of unlockKey; the
    /// native side answers the same for every item).
    /// </summary>
    public static bool IsGetFreeRewardVideoReady(bool showingCheck = true, string unlockKey = "")
    {
        return WJNative.IsRewardVideoReady(showingCheck);
    }

    static string s_LastRewardVideoLockKey;

    /// <summary>
    /// Plays a rewarded video for the unlock key. When it closes, the key is unlocked when the video
    /// was watched to its end (and locked when not); with updateView, OnGetFreeRewardVideoClose is
    /// then raised so that the views showing the lock update.
    /// </summary>
    public static void PlayGetFreeRewardVideo(string unlockKey, bool updateView = true)
    {
        s_LastRewardVideoLockKey = unlockKey;
        WJNative.PlayRewardVideo(unlockKey, watched =>
        {
            SetGetFreeUnlocked(unlockKey, watched);
            if (updateView && OnGetFreeRewardVideoClose != null)
                OnGetFreeRewardVideoClose(unlockKey, watched ? 1 : 0);
        });
    }

    /// <summary>The unlock key of the rewarded video played last (null before any).</summary>
    public static string GetLastRewardVideoLockKey()
    {
        return s_LastRewardVideoLockKey;
    }

    const string GET_FREE_UNLOCKED_PREFIX = "GetFreeUnlocked_";
    // The keys ever set, one a line, so that ClearGetFreeUnlocked finds them.
    const string GET_FREE_UNLOCKED_TAGS = "GetFreeUnlockedTags";

    /// <summary>Whether the last rewarded video played for the key was watched (kept in PlayerPrefs).</summary>
    public static bool IsGetFreeUnlocked(string tag)
    {
        return PlayerPrefs.GetInt(GET_FREE_UNLOCKED_PREFIX + tag, 0) == 1;
    }

    public static void SetGetFreeUnlocked(string tag, bool isUnlocked)
    {
        PlayerPrefs.SetInt(GET_FREE_UNLOCKED_PREFIX + tag, isUnlocked ? 1 : 0);
        string tags = PlayerPrefs.GetString(GET_FREE_UNLOCKED_TAGS, "");
        if (Array.IndexOf(tags.Split('\n'), tag) < 0)
            PlayerPrefs.SetString(GET_FREE_UNLOCKED_TAGS, tags + tag + "\n");
    }

    /// <summary>Locks every key that a rewarded video (or SetGetFreeUnlocked) unlocked.</summary>
    public static void ClearGetFreeUnlocked()
    {
        foreach (string tag in PlayerPrefs.GetString(GET_FREE_UNLOCKED_TAGS, "").Split('\n'))
            PlayerPrefs.DeleteKey(GET_FREE_UNLOCKED_PREFIX + tag);
        PlayerPrefs.DeleteKey(GET_FREE_UNLOCKED_TAGS);
    }

    /// <summary>Whether the device gives an advertising id (IDFA).</summary>
    public static bool HasIDFA()
    {
        return WJNative.HasIDFA();
    }

    /// <summary>Asks the native side to use the game's own interstitial in place of the ad network's.</summary>
    public static void SetUseReplacementInterstitial(bool on)
    {
        WJNative.SetUseReplacementInterstitial(on);
    }

    /// <summary>Asks the player's leave to show notifications.</summary>
    public static void RegisterNotification()
    {
        WJNative.RegisterNotification();
    }

    public static void ClearAllLocalNotifications()
    {
        WJNative.ClearAllLocalNotifications();
    }

    /// <summary>Schedules the game's usual reminder notifications with the text; customkey names them.</summary>
    public static void AddCommonLocalNotifications(string title, string message, string customkey)
    {
        WJNative.AddCommonLocalNotifications(title, message, customkey);
    }

    /// <summary>
    /// Schedules a notification with the title in delay seconds; changeBalance raises the app icon's
    /// badge number; soundNames is the sound it plays.
    /// </summary>
    public static void AddLocalNotification(string title, float delay, bool changeBalance = false, string soundNames = "notifi.mp3")
    {
        WJNative.AddLocalNotification(title, delay, changeBalance, soundNames);
    }

    /// <summary>
    /// The value at the path of keys in nested dictionaries (a JSON object read into an
    /// IDictionary, or a Lua table): o[keys[0]][keys[1]]...; null when a key is missing or a value
    /// on the way is no dictionary. With no keys, o itself.
    /// </summary>
    public static object ReadDictObjectByKeys(object o, params string[] keys)
    {
        foreach (string key in keys)
        {
            IDictionary dict = o as IDictionary;
            XLua.LuaTable table = o as XLua.LuaTable;
            if (dict != null)
                o = key != null && dict.Contains(key) ? dict[key] : null;
            else if (table != null)
                o = table.Get<object>(key);
            else
                return null;
        }
        return o;
    }

    /// <summary>The value at the path of keys as text; null when there is none.</summary>
    public static string ReadDictStringByKeys(object o, params string[] keys)
    {
        object value = ReadDictObjectByKeys(o, keys);
        return value != null ? Convert.ToString(value, CultureInfo.InvariantCulture) : null;
    }

    /// <summary>The value at the path of keys as a number; 0 when there is none or it is no number.</summary>
    public static float ReadDictFloatByKeys(object o, params string[] keys)
    {
        float f;
        return float.TryParse(ReadDictStringByKeys(o, keys), NumberStyles.Float, CultureInfo.InvariantCulture, out f) ? f : 0f;
    }

    /// <summary>The value at the path of keys as a whole number; 0 when there is none or it is no whole number.</summary>
    public static int ReadDictIntByKeys(object o, params string[] keys)
    {
        int i;
        return int.TryParse(ReadDictStringByKeys(o, keys), NumberStyles.Integer, CultureInfo.InvariantCulture, out i) ? i : 0;
    }

    /// <summary>Signs the player in to Game Center.</summary>
    public static void GameCenterLogin()
    {
        Social.localUser.Authenticate(success => Debug.Log("GameCenterLogin: " + success));
    }

    public static void GameCenterShowLeaderBoard()
    {
        Social.ShowLeaderboardUI();
    }

    public static void GameCenterShowAchievement()
    {
        Social.ShowAchievementsUI();
    }

    public static void GameCenterSubmitScore(long score, string leaderboardID)
    {
        Social.ReportScore(score, leaderboardID, success => Debug.Log("GameCenterSubmitScore: " + success));
    }

    public static void GameCenterSubmitAchievement(float percentComplete, string achievementID)
    {
        Social.ReportProgress(achievementID, percentComplete, success => Debug.Log("GameCenterSubmitAchievement: " + success));
    }

    /// <summary>
    /// The files below path (with its subfolders, but not the Library folders when isIgnoreLib)
    /// whose extension is one of extensions ("png" or ".png"); every file when none is given.
    /// </summary>
    public static List<string> QueryAllFilePaths(string path, bool isIgnoreLib, params string[] extensions)
    {
        List<string> paths = new List<string>();
        if (!Directory.Exists(path))
            return paths;
        foreach (string file in Directory.GetFiles(path))
        {
            string extension = Path.GetExtension(file).TrimStart('.');
            if (extensions.Length == 0 || Array.Exists(extensions, e => string.Equals(e.TrimStart('.'), extension, StringComparison.OrdinalIgnoreCase)))
                paths.Add(file);
        }
        foreach (string folder in Directory.GetDirectories(path))
        {
            if (!isIgnoreLib || !string.Equals(Path.GetFileName(folder), "Library", StringComparison.OrdinalIgnoreCase))
                paths.AddRange(QueryAllFilePaths(folder, isIgnoreLib, extensions));
        }
        return paths;
    }

    /// <summary>The free space, in MB, of the disk that holds the game's writable folder.</summary>
    public static int CheckAvailableSpace()
    {
        return (int)(new DriveInfo(Path.GetFullPath(Application.persistentDataPath)).AvailableFreeSpace / (1024 * 1024));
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
            case _ACTION_VOID_CALLBACK_REQUEST_PERMISSION:
                if (OnRequestCameraPermissionCallback != null)
                    OnRequestCameraPermissionCallback(parts[0] == ACTION_RESULT_YES);
                break;
        }
    }
}
