namespace TORVILOR
{
    /// <summary>
    /// Reports the game's events to the MagicTavern analytics service.
    /// </summary>
    public static class MagicTavernHelper
    {
        public static void Init(string appId, string appKey)
        {
            MagicTavern.Init(appId, appKey);
        }

        public static void TriggerAppStartEvent()
        {
            Track("appStart", new object[0]);
        }

        public static void Track(string eventName, object[] args)
        {
            MagicTavern.Track(eventName, args);
        }
    }
}
