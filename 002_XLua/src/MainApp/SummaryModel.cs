using System;
using System.Collections.Generic;

namespace MainApp
{
    /// <summary>
    /// The app's summary as the server gives it: its sub-games and resources. While the app is in
    /// store review, the features it names in disabledInReview are hidden. Instance is null until a
    /// summary has been loaded.
    /// </summary>
    [Serializable]
    public class SummaryModel
    {
        public static SummaryModel Instance;

        public bool inReview;
        public List<string> disabledInReview = new List<string>();
        /// <summary>The sub-games of the app.</summary>
        public List<GameStateInfo> games = new List<GameStateInfo>();
        /// <summary>The resources of the apps, by their UUID.</summary>
        public List<AppResInfo> appResInfos = new List<AppResInfo>();

        /// <summary>
        /// Whether the feature of that name is to be hidden now: the app is in review and the summary
        /// names it.
        /// </summary>
        public bool DisabledThisInReview(string feature)
        {
            return inReview && disabledInReview != null && disabledInReview.Contains(feature);
        }
    }
}
