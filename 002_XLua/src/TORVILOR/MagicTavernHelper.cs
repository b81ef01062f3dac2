namespace TORVILOR
{
    /// <summary>
    /// Reports the game's events to the MagicTavern analytics service once Init has been called;
    /// events before Init are dropped.
    /// </summary>
    public static class MagicTavernHelper
    {
        static bool initialized;

        public static void Init(string appId, string appKey)
        {
            MagicTavern.Init(appId, appKey);
            initialized = true;
        }

        public static void TriggerAppStartEvent()
        {
            Track("appStart", new object[0]);
        }

        public static void Track(string eventName, object[] args)
        {
            if (!initialized)
                return;
            MagicTavern.Track(eventName, args);
        }
    }
}
