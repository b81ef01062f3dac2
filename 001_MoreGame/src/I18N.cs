/*
 * Looks up a key in a static table of two-element arrays and picks the English or Chinese entry.
 * The channel utility is asked for the language on every call, so nothing is cached and a changed
 * channel answer shows in the next lookup. Font follows the same check and loads its font from
 * Resources on every call.
 */
using System.Collections.Generic;
using TORVILOR;
using UnityEngine;

/// <summary>
/// The panels' texts in English and Chinese and the font for the language. The language follows
/// the store channel (WJChannelUtils). A key missing from the table reads as the key itself.
/// </summary>
public static class I18N
{
    /// <summary>
    /// True only when the channel's language is exactly Chinese; every other language gets the
    /// English texts.
    /// </summary>
    public static bool isChinese
    {
        get { return WJChannelUtils.GetLanguageByChannel() == SystemLanguage.Chinese; }
    }

    public static string Get(string key)
    {
        string[] texts;
        // The null check comes first because Dictionary.TryGetValue throws on a null key. Both a
        // null key and an unknown key fall through to returning the key unchanged.
        if (key == null || !Texts.TryGetValue(key, out texts))
        {
            // For example, Get("MISSING") gives "MISSING", so a missing entry shows its key on
            // screen instead of failing, and Get(null) gives null.
            return key;
        }

        // Each array is ordered { English, Chinese }, so index 1 is the Chinese text; "REDEEM"
        // gives "兑换" in Chinese and "Redeem" otherwise. Some entries are Resources paths rather
        // than display text, such as CONGRAT_TEXTURE_NAME.
        return isChinese ? texts[1] : texts[0];
    }

    /// <summary>
    /// The font of the language from Resources; Chinese has one font, English a bold and a regular one.
    /// </summary>
    public static Font Font(bool isBold)
    {
        // Chinese ignores isBold and uses the same font for both weights.
        if (isChinese) return Resources.Load<Font>("Font/simhei");
        return Resources.Load<Font>(isBold ? "Font/Berlin X-Bold" : "Font/Berlin X");
    }

    /// <summary>
    /// Key to { English, Chinese }.
    /// </summary>
    private static readonly Dictionary<string, string[]> Texts = new Dictionary<string, string[]>
    {
        {"PARENT_VERIFY", new[] {"Parents Only", "家长验证"}},
        {"NUM_CONTINUE", new[] {"Tap the numbers in order to continue", "请按顺序点击数字继续"}},
        {"NUM_0", new[] {"zero", "零"}},
        {"NUM_1", new[] {"one", "一"}},
        {"NUM_2", new[] {"two", "二"}},
        {"NUM_3", new[] {"three", "三"}},
        {"NUM_4", new[] {"four", "四"}},
        {"NUM_5", new[] {"five", "五"}},
        {"NUM_6", new[] {"six", "六"}},
        {"NUM_7", new[] {"seven", "七"}},
        {"NUM_8", new[] {"eight", "八"}},
        {"NUM_9", new[] {"nine", "九"}},
        {"LOAD_FROM_ALBUM", new[] {"Load from Album", "从相册导入"}},
        {"TAKE_PHOTO", new[] {"Take a Photo", "拍照"}},
        {"GO_NOW", new[] {"Go Now", "立即前往"}},
        {"SHOW_NAME", new[] {"Show", "展示"}},
        {"SAVE_PHOTO", new[] {"Save", "保存"}},
        {"SHARE_PHOTO", new[] {"Share", "分享"}},
        {"CHECK_NETWORK", new[] {"Please check your network connection.", "请检查网络连接。"}},
        {"HOME_NAME", new[] {"Home", "主页"}},
        {"MUSIC_NAME", new[] {"Music", "音乐"}},
        {"FOLLOW_US", new[] {"Follow Us", "关注我们"}},
        {"CONTACT_US", new[] {"Contact Us", "联系我们"}},
        {"STORE_NAME", new[] {"Store", "商店"}},
        {"SUBSCRIBE", new[] {"Subscribe", "订阅"}},
        {"SUBSCRIBED", new[] {"Subscribed", "已订阅"}},
        {"RATE_US", new[] {"Rate Us", "给我们评分"}},
        {"REDEEM_CODE", new[] {"Redeem Code", "兑换码"}},
        {"FOR_PARENTS", new[] {"For Parents", "家长须知"}},
        {"TERMS_USE", new[] {"Terms of Use", "用户协议"}},
        {"PRIVACY_POLICE", new[] {"Privacy Policy", "隐私政策"}},
        {"ENTER_CODE_CLAIM_REWARD", new[] {"Enter your code to claim your reward", "输入兑换码领取奖励"}},
        {"REDEEM", new[] {"Redeem", "兑换"}},
        {"TAP_ENTER", new[] {"Tap to enter", "点击输入"}},
        {"WRONG_CODE", new[] {"Please enter a 6-digit code.", "请输入6位数字兑换码。"}},
        {"INVALID_CODE", new[] {"This code is invalid.", "兑换码无效。"}},
        {"CODE_BEEN_USED", new[] {"This code has already been used.", "兑换码已被使用。"}},
        {"CONGRAT_TEXTURE_NAME", new[] {"imgs/congrat_en", "imgs/congrat_zh"}},
        {"LOADING", new[] {"Loading...", "加载中..."}},
        {"SKIP", new[] {"Skip", "跳过"}},
        {"TAP_TO_PLAY", new[] {"Tap to Play", "点击试玩"}},
        {"CONNECTING", new[] {"Connecting...", "连接中..."}},
        {"GET_FREE1", new[] {"Watch", "看视频"}},
        {"GET_FREE2", new[] {"Get More", "再领一份"}},
    };
}
