/*
 * Tests GameLaunchEx, the component on the launch scene. Launch sets the channel and system
 * language, builds a root whose direct children carry the branding names and "launchtip", adds the
 * component and runs two frames. The tests then read which children are active: the channel picks
 * Chinese or plain branding, and for APP_STORE the language picks it. Other tests check the side
 * effects of starting up: the native version, events reported to MagicTavern, AppsFlyer and
 * Facebook, and the PlayerPrefs flags that Start resets.
 */
using System.Linq;
using Facebook.Unity;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class LaunchTests : EngineTest
    {
        /// <summary>
        /// Plain has seven names and Chinese has six, because "logo_word" has no Chinese
        /// counterpart.
        /// </summary>
        static readonly string[] Plain = { "Lable", "logo", "bg", "launchloading", "Libiigame", "launchwait", "logo_word" };
        static readonly string[] Chinese = { "Lable_zh", "logo_zh", "bg_zh", "launchloading_zh", "Libiigame_zh", "launchwait_zh" };

        static GameObject Launch(string channel, SystemLanguage language = SystemLanguage.English)
        {
            WJNative.Channel = channel;
            EngineHost.SetLanguage(language);
            var root = new GameObject("LaunchScene");
            // Every child is made directly under the root, which is where Transform.Find with a
            // plain name looks.
            foreach (var n in Plain.Concat(Chinese).Append("launchtip"))
                new GameObject(n).transform.SetParent(root.transform);
            root.AddComponent<GameLaunchEx>();
            EngineHost.Frames(2);
            return root;
        }

        /// <summary>
        /// activeSelf reads the object's own flag, so the parent's state does not affect the
        /// result.
        /// </summary>
        static bool Active(GameObject root, string name) => root.transform.Find(name).gameObject.activeSelf;

        [Fact]
        public void ChineseChannelShowsChineseBrandingAndTip()
        {
            var root = Launch("XIAOMI");
            Assert.All(Chinese, n => Assert.True(Active(root, n), n));
            Assert.All(Plain, n => Assert.False(Active(root, n), n));
            Assert.True(Active(root, "launchtip"));
        }

        [Fact]
        public void InternationalChannelShowsPlainBrandingWithoutTip()
        {
            // The system language is Chinese here, yet this channel still shows plain branding:
            // for it the channel decides, not the language.
            var root = Launch("GOOGLE_PLAY", SystemLanguage.Chinese);
            Assert.All(Plain, n => Assert.True(Active(root, n), n));
            Assert.All(Chinese, n => Assert.False(Active(root, n), n));
            Assert.False(Active(root, "launchtip"));
        }

        [Theory]
        [InlineData(SystemLanguage.ChineseSimplified, true)]
        [InlineData(SystemLanguage.English, false)]
        public void AppStoreShowsTipOnlyWithChineseBranding(SystemLanguage language, bool chinese)
        {
            var root = Launch("APP_STORE", language);
            Assert.Equal(chinese, Active(root, "launchtip"));
            Assert.Equal(chinese, Active(root, "logo_zh"));
            // For APP_STORE the native version stays at 0 in both language cases.
            Assert.Equal(0, WJNative.AndroidNativeVersion);
        }

        [Fact]
        public void LaunchReportsAndSetsNativeVersion()
        {
            Launch("OPPO");
            // Launching on OPPO must set the Android native version to 2, in contrast with 0 on
            // APP_STORE.
            Assert.Equal(2, WJNative.AndroidNativeVersion);
            Assert.Equal(new[] { "appStart" }, MagicTavern.Events);
            Assert.True(AppsFlyer.Started);
            AppsFlyerEventHelper.TrackLevelAchievedEvent(3);
            // The level goes in as the int 3 and must come out as the string "3" under the LEVEL
            // key.
            Assert.Equal("3", AppsFlyer.Events.Single(e => e.Key == AFInAppEvents.LEVEL_ACHIEVED).Value[AFInAppEvents.LEVEL]);
            Assert.NotNull(Game.ColoringDraw.Data.UploadDataHelper.GetInstance());
            WJUtils.Native_Callback("0#$#moregame#$#146");
            Assert.Contains("moreGames", MagicTavern.Events);
        }

        [Fact]
        public void StartResetsPreviewFlags()
        {
            // These start opposite to the values Start must write, so the assertions show that
            // Start overwrote them.
            PlayerPrefs.SetInt("ShowPreview", 0);
            PlayerPrefs.SetInt("EnterDoodlingSence", 1);
            Launch("GOOGLE_PLAY");
            Assert.Equal(1, PlayerPrefs.GetInt("ShowPreview"));
            Assert.Equal(0, PlayerPrefs.GetInt("EnterDoodlingSence"));
            Assert.False(Input.multiTouchEnabled);
        }

        [Fact]
        public void FacebookStartInitialisesSdkAndEventsReachIt()
        {
            new GameObject("fb").AddComponent<FacebookEventHelper>();
            EngineHost.Frame();
            Assert.True(FB.IsInitialized);
            Assert.Equal(1, FB.Activations);
            FacebookEventHelper.TrackEvent("drawn");
            FacebookEventHelper.TrackLevelAchievedEvent(3);
            // The order matters: the plain event comes first and the level event second, and the
            // level travels as the string "3".
            Assert.Equal(new[] { "drawn", AppEventName.AchievedLevel }, FB.Events.Select(e => e.Name));
            Assert.Equal("3", FB.Events[1].Parameters[AppEventParameterName.Level]);
        }
    }
}
