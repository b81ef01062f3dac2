// Stand-in for the cross-promotion service (the maker's own ad service that serves the more-games
// and interstitial data and takes the ad reports), plain: it answers the promotion data the host
// gives (the service's JSON text) and records the reports it is sent.
using System.Collections.Generic;
using UnityEngine;

public static class PromoteService
{
    /// <summary>Host side: the promotion data the service answers (JSON); null when it has none.</summary>
    public static string Data;
    /// <summary>Every ad report sent, in order, with its fields as sent.</summary>
    public static readonly List<string[]> Reports = new List<string[]>();

    static PromoteService() { EngineHost.Resetting += () => { Data = null; Reports.Clear(); }; }

    public static string FetchData() => Data;
    public static void Report(params string[] fields) => Reports.Add(fields);
}
