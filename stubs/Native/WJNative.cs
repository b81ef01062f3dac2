// Stand-in for the phone's own side of the game (the Android/iOS platform plug-in that WJUtils
// calls): it records what it is asked and answers plainly. The host (a test or the example) sets
// the channel and the answers of the string actions.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class WJNative
{
    /// <summary>The store channel of this build; the host sets it.</summary>
    public static string Channel = "GOOGLE_PLAY";
    /// <summary>The protocol version the game last set (0 until set).</summary>
    public static int AndroidNativeVersion;
    /// <summary>Every void action called, in order: (action, param).</summary>
    public static readonly List<KeyValuePair<int, string>> Actions = new List<KeyValuePair<int, string>>();
    /// <summary>Answers of the string actions by action code; an action not set answers "".</summary>
    public static readonly Dictionary<int, string> Answers = new Dictionary<int, string>();
    /// <summary>Links asked to be opened, in order: (url, in the app).</summary>
    public static readonly List<KeyValuePair<string, bool>> OpenedURLs = new List<KeyValuePair<string, bool>>();
    /// <summary>Texts of the message boxes shown, in order.</summary>
    public static readonly List<string> MessageBoxes = new List<string>();
    /// <summary>Whether the phone reports a network connection; the host sets it.</summary>
    public static bool NetworkAvailable = true;
    /// <summary>More-games dialogs shown, in order: (title, url).</summary>
    public static readonly List<KeyValuePair<string, string>> MoreGameDialogs = new List<KeyValuePair<string, string>>();
    /// <summary>More-games reports, in order: "show:TYPE" or "click:TYPE".</summary>
    public static readonly List<string> MoreGameReports = new List<string>();
    /// <summary>Rating prompts asked for, in order: { title, message, url }.</summary>
    public static readonly List<string[]> RatingPrompts = new List<string[]>();
    /// <summary>Award pages asked for, in order: (app id, url).</summary>
    public static readonly List<KeyValuePair<string, string>> AwardDialogs = new List<KeyValuePair<string, string>>();
    /// <summary>The device's id and the app's bundle id; the host may set them.</summary>
    public static string DeviceUID = "device-0001", BundleID = "com.example.game";
    /// <summary>Whether a rewarded video is loaded and can be played; the host sets it.</summary>
    public static bool RewardVideoReady;
    /// <summary>Unlock keys of the rewarded videos played, in order.</summary>
    public static readonly List<string> RewardVideosPlayed = new List<string>();
    static Action<bool> s_RewardVideoClosed;
    /// <summary>Whether the device gives an advertising id; the host sets it.</summary>
    public static bool IDFA;
    /// <summary>Whether the game registered for notifications.</summary>
    public static bool NotificationsRegistered;
    /// <summary>Local notifications scheduled and not cleared, in order: { "local", title, delay in seconds, badge change, sound } or { "common", title, message, key }.</summary>
    public static readonly List<string[]> Notifications = new List<string[]>();
    /// <summary>Whether the game asked for its own interstitial in place of the ad network's.</summary>
    public static bool UseReplacementInterstitial;

    static WJNative() { EngineHost.Resetting += Reset; }

    public static void Reset()
    {
        Channel = "GOOGLE_PLAY";
        AndroidNativeVersion = 0;
        Actions.Clear();
        Answers.Clear();
        OpenedURLs.Clear();
        MessageBoxes.Clear();
        NetworkAvailable = true;
        MoreGameDialogs.Clear();
        MoreGameReports.Clear();
        RatingPrompts.Clear();
        AwardDialogs.Clear();
        DeviceUID = "device-0001";
        BundleID = "com.example.game";
        RewardVideoReady = false;
        RewardVideosPlayed.Clear();
        s_RewardVideoClosed = null;
        IDFA = false;
        NotificationsRegistered = false;
        Notifications.Clear();
        UseReplacementInterstitial = false;
    }

    public static string GetChannelName() => Channel;
    public static void SetTorvilorNativeAndroidVersion(int version) => AndroidNativeVersion = version;
    public static void CallAction_Void(int action, string param) => Actions.Add(new KeyValuePair<int, string>(action, param));
    public static string CallAction_Retstr(int action, string param) => Answers.TryGetValue(action, out var s) ? s : "";
    public static void OpenURL(string url, bool isInApp) => OpenedURLs.Add(new KeyValuePair<string, bool>(url, isInApp));
    public static bool IsNetworkAvailable() => NetworkAvailable;
    public static void ShowMessageBox(string message) => MessageBoxes.Add(message);
    public static void ShowMoreGameDialog(string title, string url) => MoreGameDialogs.Add(new KeyValuePair<string, string>(title, url));
    public static void ReportMoreGame(string action, string type) => MoreGameReports.Add(action + ":" + type);
    public static void PromptForRating(string title, string message, string url, bool force) => RatingPrompts.Add(new[] { title, message, url });
    public static void ShowAwardDialog(string appId, string url) => AwardDialogs.Add(new KeyValuePair<string, string>(appId, url));
    public static string GetDeviceUID() => DeviceUID;
    public static string GetAppBundleID() => BundleID;
    public static bool IsRewardVideoReady(bool showingCheck) => RewardVideoReady;
    /// <summary>Plays a rewarded video; onClosed gets whether it was watched to its end when the host closes it.</summary>
    public static void PlayRewardVideo(string unlockKey, Action<bool> onClosed) { RewardVideosPlayed.Add(unlockKey); s_RewardVideoClosed = onClosed; }
    public static bool HasIDFA() => IDFA;
    public static void RegisterNotification() => NotificationsRegistered = true;
    public static void AddLocalNotification(string title, float delay, bool changeBalance, string sound) => Notifications.Add(new[] { "local", title, delay.ToString(System.Globalization.CultureInfo.InvariantCulture), changeBalance.ToString(), sound });
    public static void AddCommonLocalNotifications(string title, string message, string key) => Notifications.Add(new[] { "common", title, message, key });
    public static void ClearAllLocalNotifications() => Notifications.Clear();
    public static void SetUseReplacementInterstitial(bool on) => UseReplacementInterstitial = on;
    /// <summary>Host side: the rewarded video playing closes, watched to its end or not.</summary>
    public static void CloseRewardVideo(bool watched) { var c = s_RewardVideoClosed; s_RewardVideoClosed = null; c?.Invoke(watched); }
}
