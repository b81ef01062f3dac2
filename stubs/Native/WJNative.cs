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
}
