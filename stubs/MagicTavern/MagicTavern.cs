// Stand-in for the MagicTavern analytics SDK: it records what it is given.
using System.Collections.Generic;
using UnityEngine;

public static class MagicTavern
{
    public static string AppId, AppKey;
    /// <summary>Every event tracked, in order.</summary>
    public static readonly List<string> Events = new List<string>();

    static MagicTavern() { EngineHost.Resetting += () => { AppId = AppKey = null; Events.Clear(); }; }

    public static void Init(string appId, string appKey) { AppId = appId; AppKey = appKey; }
    public static void Track(string eventName, object[] args) => Events.Add(args.Length == 0 ? eventName : eventName + ":" + string.Join(",", args));
}
