// Stand-in for the Facebook SDK for Unity (analytics part): it records what it is given.
// Init completes at once and calls its callback.
using System.Collections.Generic;
using UnityEngine;

namespace Facebook.Unity
{
    public delegate void InitDelegate();
    public delegate void HideUnityDelegate(bool isUnityShown);

    public static class AppEventName
    {
        public const string AchievedLevel = "fb_mobile_level_achieved";
        public const string CompletedTutorial = "fb_mobile_tutorial_completion";
    }

    public static class AppEventParameterName
    {
        public const string Level = "fb_level";
        public const string ContentID = "fb_content_id";
        public const string Description = "fb_description";
        public const string Success = "fb_success";
    }

    public sealed class LoggedEvent
    {
        public string Name;
        public float? ValueToSum;
        public Dictionary<string, object> Parameters;
    }

    public static class FB
    {
        public static bool IsInitialized { get; private set; }
        public static int InitCalls { get; private set; }
        public static int Activations { get; private set; }
        /// <summary>Every app event and purchase logged, in order (a purchase is named "purchase").</summary>
        public static readonly List<LoggedEvent> Events = new List<LoggedEvent>();

        static FB() { EngineHost.Resetting += () => { IsInitialized = false; InitCalls = 0; Activations = 0; Events.Clear(); }; }

        public static void Init(InitDelegate onInitComplete = null, HideUnityDelegate onHideUnity = null, string authResponse = null)
        {
            // onHideUnity and authResponse are ignored. The SDK calls onHideUnity when its own
            // views cover the game.
            InitCalls++;
            IsInitialized = true;
            onInitComplete?.Invoke();
        }

        /// <summary>
        /// The SDK logs an app activation event here; this only counts calls and adds nothing to
        /// Events.
        /// </summary>
        public static void ActivateApp() => Activations++;

        public static void LogAppEvent(string logEvent, float? valueToSum = null, Dictionary<string, object> parameters = null)
            => Events.Add(new LoggedEvent { Name = logEvent, ValueToSum = valueToSum, Parameters = parameters });

        public static void LogPurchase(float logPurchase, string currency = null, Dictionary<string, object> parameters = null)
        {
            var p = parameters != null ? new Dictionary<string, object>(parameters) : new Dictionary<string, object>();
            p["currency"] = currency;
            Events.Add(new LoggedEvent { Name = "purchase", ValueToSum = logPurchase, Parameters = p });
        }
    }
}
