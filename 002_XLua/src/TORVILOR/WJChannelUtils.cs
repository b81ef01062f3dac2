using UnityEngine;

namespace TORVILOR
{
    /// <summary>
    /// The language a store channel stands for. The Chinese Android stores are Chinese; APP_STORE
    /// sells everywhere and takes Chinese on a Chinese device; every other channel is English.
    /// </summary>
    public static class WJChannelUtils
    {
        static readonly string[] ChineseChannels =
        {
            "AUDIT", "MEIZU", "HIAPP", "M4399", "XIAOMI", "ALI", "WANDOUJIA", "OPPO", "VIVO", "TOUTIAO"
        };

        public static SystemLanguage GetLanguageByChannel()
        {
            string channel = WJUtils.GetChannelName();
            if (System.Array.IndexOf(ChineseChannels, channel) >= 0)
                return SystemLanguage.Chinese;
            if (channel == "APP_STORE" && IsChinese(Application.systemLanguage))
                return SystemLanguage.Chinese;
            return SystemLanguage.English;
        }

        static bool IsChinese(SystemLanguage language)
        {
            return language == SystemLanguage.Chinese || language == SystemLanguage.ChineseSimplified ||
                   language == SystemLanguage.ChineseTraditional;
        }
    }
}
