/*
 * Shared static helpers for the daily bonus: language-dependent font, text, day names and voice
 * clips, plus progress kept in PlayerPrefs. BONUS_KEY holds the last claimed day index, and
 * BONUS_CLAIM_DATE holds the local date of the last claim. `SetItemGot` advances both.
 * `GetItemState`, `GetNameOfDayColor` and `IsShouldClaimed` read them to decide what can be
 * claimed today.
 */
using System;
using System.Collections.Generic;
using ContainerCoreMain;
using UnityEngine;

namespace TORVILOR.MODULE.DailyBonus
{
    public class C
    {
        private static Font _font;
        private static bool _isChinese;

        public static readonly WaitForSeconds QuarterSecond = new WaitForSeconds(0.25f);
        private static readonly Color BlueText = new Color(4/255f,113/255f,196/255f);
        private static readonly Color PinkText = new Color(120/255f,36/255f,73/255f);
        private static readonly Color YellowText = new Color(141/255f,81/255f,17/255f);

        public static bool IsChinese => I18N.isChinese;

        public static Font GetFont()
        {
            // The font is reloaded when the language has changed since the last load.
            if (_font == null || _isChinese != IsChinese)
            {
                _font = Resources.Load<Font>(IsChinese ? "Font/simhei" : "Font/Berlin X-Bold");
                _isChinese = IsChinese;
            }

            return _font;
        }

        /// <summary>
        /// The value is -1 before any claim, so day index 0 is the first one claimable.
        /// </summary>
        public static int GotDayInx => PlayerPrefs.GetInt(BONUS_KEY,-1);

        private static readonly string[] NameOfDay_ZH = new[] {"第一天", "第二天", "第三天", "第四天", "第五天",};
        private static readonly string[] NameOfDay_EN = new[] {"Day 1", "Day 2", "Day 3", "Day 4", "Day 5",};

        /// <summary>
        /// Only indices 0 to 4 exist; any other index throws IndexOutOfRangeException.
        /// </summary>
        public static string GetNameOfDay(int inx)
        {
            return IsChinese ? NameOfDay_ZH[inx] : NameOfDay_EN[inx];
        }

        /// <summary>
        /// For example, with GotDayInx 1, index 2 is yellow and all other indices are pink; index 4
        /// is always pink.
        /// </summary>
        public static Color GetNameOfDayColor(int inx)
        {
            if (inx>=4)
            {
                return PinkText;
            }
            else if (inx == GotDayInx+1)
            {
                return YellowText;
            }
            else
            {
                return PinkText;
            }
        }

        private const string DAILY_BONUS = "DAILY_BONUS";
        private const string NO_THANKS = "NO_THANKS";
        private const string ONE_MORE = "ONE_MORE";
        private const string LOG_IN_EVERYDAY = "LOG_IN_EVERYDAY";
        private const string ONLY_GET_IN_DAILY = "ONLY_GET_IN_DAILY";
        private static readonly Dictionary<string, string> TextFields = new Dictionary<string, string>
        {
            {DAILY_BONUS, "Daily Bonus"},
            {NO_THANKS, "No, thanks."},
            {ONE_MORE, "One More"},
            {LOG_IN_EVERYDAY, "Please log in every day to get bonus! "},
            {ONLY_GET_IN_DAILY, "You can only get this in daily bonus!"},
        };
        private static readonly Dictionary<string, string> TextFields_ZH = new Dictionary<string, string>
        {
            {DAILY_BONUS, "每日登录奖励"},
            {NO_THANKS, "不，谢谢"},
            {ONE_MORE, "免费再领一次"},
            {LOG_IN_EVERYDAY, "每天登录游戏，可以获得更丰富的奖励哦！"},
            {ONLY_GET_IN_DAILY, "选只有领取每日登录奖励才能获得它哦！"},
        };

        private const string BONUS_KEY = "bonus_key";
        private const string BONUS_CLAIM_DATE = "bonus_claim_date";

        public static readonly Vector2 ITEM_BOUND = new Vector2(450,300);
        public static readonly Vector2 ITEM_BOUND_PORTRAIT = new Vector2(460,454);

        internal static string GetDateString()
        {
            // Month and day are not zero-padded. The string is only compared for equality with the
            // stored one, so claims are limited to one per local calendar day.
            return $"{DateTime.Now.Year}-{DateTime.Now.Month}-{DateTime.Now.Day}";
        }

        private static string GetClaimedDateString()
        {
            return PlayerPrefs.GetString(BONUS_CLAIM_DATE,string.Empty);
        }

        public static void SaveClaimedDate()
        {
            PlayerPrefs.SetString(BONUS_CLAIM_DATE,GetDateString());
        }

        public static void SetItemGot()
        {
            SaveClaimedDate();
            // The index grows by one per claim with no upper bound, so claims after day 4 keep
            // raising it.
            PlayerPrefs.SetInt(BONUS_KEY, GotDayInx + 1);
        }

        public static ItemState GetItemState(int inx)
        {
            // For example, with GotDayInx 1 and the last claim made on an earlier day, indices 0
            // and 1 are Got, 2 is PreGot, and 3 and 4 are Normal. If the claim was made today,
            // index 2 is Normal.
            if (inx <= GotDayInx)
            {
                return ItemState.Got;
            }
            else if (inx == GotDayInx + 1 && GetClaimedDateString() != GetDateString())
            {
                return ItemState.PreGot;
            }

            return ItemState.Normal;
        }

        public static bool IsShouldClaimed(int[] coins = null)
        {
            // A claim is allowed once per date. Once index 4 is reached, a claim also needs a
            // non-empty coins array; for example, GotDayInx 4 with empty coins gives false.
            return GetClaimedDateString() != GetDateString()
                   && ((GotDayInx >= 4 && coins.IsNotEmpty()) || GotDayInx < 4);
        }

        public static string PanelTitle => GetText(DAILY_BONUS);
        public static string BtnThanksText => GetText(NO_THANKS);

        private static string GetText(string key)
        {
            // A key missing from the dictionary throws KeyNotFoundException.
            return IsChinese ? TextFields_ZH[key] : TextFields[key];
        }

        //AUDIO
        public const string AUDIO_COME_TOMORROW = "AUDIO_COME_TOMORROW";
        public const string AUDIO_CHEERS_GIFT = "AUDIO_CHEERS_GIFT";
        public const string AUDIO_CHEERS_BOX = "AUDIO_CHEERS_BOX";
        public static readonly Dictionary<string, List<string>> AUDIO_NAMES = new Dictionary<string, List<string>>
        {
            {AUDIO_COME_TOMORROW, new List<string>{"Libby_001",}},
            {AUDIO_CHEERS_GIFT, new List<string>{"Libby_004","Libby_005",}},
            {AUDIO_CHEERS_BOX, new List<string>{"Libby_010","Libby_011","Libby_012",}},
        };
        public static string GetSoundName(string key)
        {
            // One clip name is taken from the key's list with `GetRandom` and prefixed with the
            // language folder.
            return (IsChinese ? "Chinese/" : "English/") + AUDIO_NAMES[key].GetRandom();
        }
    }
   
}
