namespace TORVILOR
{
    /// <summary>
    /// The third-party ads the native side shows.
    /// </summary>
    public static class WJAdUtils
    {
        /// <summary>
        /// Where in the game a Chartboost interstitial is asked for.
        /// </summary>
        public enum ChartboostLevel
        {
            Default,
            Startup,
            LevelStart,
            LevelComplete,
            Pause,
            GameOver
        }

        /// <summary>
        /// Asks the native side for a Chartboost interstitial at the location.
        /// </summary>
        public static void ShowChartboost(ChartboostLevel location)
        {
            WJUtils.CallAction_Void(WJUtils.ACTION_VOID_CHARTBOOST, location.ToString());
        }
    }
}
