// Stand-in for the AppsFlyer SDK for Unity: it records what it is given.
using System.Collections.Generic;
using UnityEngine;

public static class AFInAppEvents
{
    public const string LEVEL_ACHIEVED = "af_level_achieved";
    public const string LEVEL = "af_level";
    public const string TUTORIAL_COMPLETION = "af_tutorial_completion";
    public const string CONTENT_ID = "af_content_id";
    public const string CONTENT = "af_content";
}

public static class AppsFlyer
{
    public static string DevKey, AppId;
    public static bool Started, Stopped;
    /// <summary>Every event sent, in order, with its values.</summary>
    public static readonly List<KeyValuePair<string, Dictionary<string, string>>> Events = new List<KeyValuePair<string, Dictionary<string, string>>>();

    static AppsFlyer() { EngineHost.Resetting += () => { DevKey = AppId = null; Started = Stopped = false; Events.Clear(); }; }

    public static void initSDK(string devKey, string appID) { DevKey = devKey; AppId = appID; }
    public static void startSDK() { if (DevKey != null) Started = true; }
    public static void stopSDK(bool isSDKStopped) => Stopped = isSDKStopped;
    /// <summary>
    /// Only in this stub are events kept in the Events list, and only after startSDK has run with a
    /// dev key set and before stopSDK(true); the real SDK sends them on to AppsFlyer.
    /// </summary>
    public static void sendEvent(string eventName, Dictionary<string, string> eventValues)
    {
        if (Started && !Stopped) Events.Add(new KeyValuePair<string, Dictionary<string, string>>(eventName, eventValues));
    }
}
