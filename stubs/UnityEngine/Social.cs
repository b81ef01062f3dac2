// Stand-in for the Unity engine's Social API (the sign-in service behind it, Game Center on iOS):
// plain. Nobody signs in here: authentication, score and progress reports answer false; the
// leaderboard and achievement pages show nothing. The requests are recorded for the host.
using System;
using System.Collections.Generic;
using UnityEngine.SocialPlatforms;

namespace UnityEngine.SocialPlatforms
{
    public interface ILocalUser
    {
        void Authenticate(Action<bool> callback);
    }
}

namespace UnityEngine
{
    public static class Social
    {
        sealed class LocalUser : ILocalUser
        {
            public void Authenticate(Action<bool> callback) { Requests.Add("authenticate"); callback?.Invoke(false); }
        }

        /// <summary>What the game asked of the service, in order: "authenticate", "leaderboard", "achievements", "score:ID:VALUE", "progress:ID:VALUE".</summary>
        public static readonly List<string> Requests = new List<string>();

        static Social() { EngineHost.Resetting += Requests.Clear; }

        public static ILocalUser localUser { get; } = new LocalUser();
        public static void ShowLeaderboardUI() => Requests.Add("leaderboard");
        public static void ShowAchievementsUI() => Requests.Add("achievements");
        public static void ReportScore(long score, string board, Action<bool> callback) { Requests.Add("score:" + board + ":" + score); callback?.Invoke(false); }
        public static void ReportProgress(string achievementID, double progress, Action<bool> callback) { Requests.Add("progress:" + achievementID + ":" + progress); callback?.Invoke(false); }
    }
}
