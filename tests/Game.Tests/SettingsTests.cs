/*
 * Drives the settings panel built from a hand-made prefab and opened through
 * GameSettingManager.Show. Buttons are tapped and the results checked in several places. The
 * callback counters on the test hold the store, home and redeem results. WJNative records the URLs
 * opened, the native actions, rating prompts and award dialogs. Static sound state shows the mute,
 * and the panel's own icons and labels show the rest. The prefab name encodes which buttons are
 * present and the screen orientation.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    /// <summary>The settings panel, opened through GameSettingManager.Show and tapped as UGUI sends taps.</summary>
    public class SettingsTests : EngineTest
    {
        /// <summary>
        /// Twelve buttons, in order; closeBtn is the only one built with no children.
        /// </summary>
        static readonly string[] Buttons =
            { "home", "music", "follow", "contactus", "store", "rateus", "redeemcode", "forparents", "userterms", "privacy", "show", "closeBtn" };

        int mStore, mHome;
        int? mRedeemed;

        /// <summary>
        /// SummaryModel.Instance and WJSound2D.Mute are static, so they are reset to keep review
        /// mode and muting from carrying into the next test.
        /// </summary>
        public override void Dispose()
        {
            MainApp.SummaryModel.Instance = null;
            WJSound2D.Mute = false;
            base.Dispose();
        }

        /// <summary>
        /// Registers a 4x4 sprite under the path, so the test can compare the icon by reference.
        /// </summary>
        static Sprite NewSprite(string path)
        {
            var s = Sprite.Create(new Texture2D(4, 4), new Rect(0, 0, 4, 4), Vector2.zero);
            EngineHost.RegisterResource(path, s);
            return s;
        }

        /// <summary>
        /// A panel prefab as the script reads it: child 1 the container of named buttons (icon, label,
        /// and a third child on music and store), child 2 the mask.
        /// </summary>
        internal static void RegisterPanel(string path)
        {
            var root = EngineHost.NewAsset(path);
            root.AddComponent<RectTransform>();
            Ui<Image>("bg", root.transform, 0, 0, 10);
            var container = new GameObject("container", typeof(RectTransform)).transform;
            container.SetParent(root.transform, false);
            Ui<Image>("mask", root.transform, 0, 0, 3000);
            for (int i = 0; i < Buttons.Length; i++)
            {
                // Buttons 110 apart and 100 wide, from x -600 to -600 + 11 * 110 = 610.
                var b = Ui<Image>(Buttons[i], container, -600 + i * 110, 0, 100);
                if (b.name == "closeBtn") continue;
                Ui<Image>("icon", b.transform, 0, 0, 10);
                Ui<Text>("label", b.transform, 0, 0, 10);
                // Child 0 is the icon and child 1 the label, which is what Label reads.
                if (b.name == "music" || b.name == "store") Ui<Image>("third", b.transform, 0, 0, 10);
            }
            root.AddComponent<GameSettingPanelScript>();
            EngineHost.RegisterPrefab(path, root);
        }

        /// <summary>
        /// Registers the landscape prefab with every flag set, then opens it with every URL, the
        /// app id and all callbacks given. The counters and mRedeemed show which callback fired.
        /// </summary>
        GameSettingPanelScript Show(bool isStore = true, bool isPurchased = false)
        {
            RegisterPanel("settingpanel_home1_store1_show1_rate1_follow1_l");
            new GameObject("Canvas", typeof(Canvas));
            var panel = GameSettingManager.Show(isStore, "privacy.url", "terms.url", "parents.url",
                () => mStore++, () => mHome++, r => mRedeemed = r, isPurchased,
                null, "app1", "rate.url", "follow.url", "contact.url");
            EngineHost.Step(0.5f);
            return panel;
        }

        static string Label(Image button) => button.transform.GetChild(1).GetComponent<Text>().text;

        [Fact]
        public void ThePrefabFollowsTheFlagsAndTheOrientation()
        {
            // A portrait screen, so the expected prefab name ends in "_p".
            EngineHost.SetScreen(768, 1024);
            RegisterPanel("settingpanel_home1_store0_show0_rate1_follow0_p");
            new GameObject("Canvas", typeof(Canvas));
            // The store callback, app id and follow URL are null here, and the expected name has
            // store0, show0 and follow0 to match.
            var panel = GameSettingManager.Show(true, "p", "t", "f", null, () => { }, null, false, null, null, "rate.url");
            Assert.StartsWith("settingpanel_home1_store0_show0_rate1_follow0_p", panel.name);
            Assert.Equal("Home", Label(panel.homeBtn));
            Assert.Empty(EngineHost.Errors);
        }

        [Fact]
        public void MusicTogglesTheVolumeTheMuteAndTheIcon()
        {
            EngineHost.SetScreen(1024, 768);
            var on = NewSprite("imgs/music_on");
            var off = NewSprite("imgs/music_off");
            var panel = Show();
            Assert.Same(on, panel.musicIcon.sprite);

            // The first tap sets the volume to 0, turns on Mute and swaps in the off icon; the
            // second tap restores all three.
            Tap(panel.musicBtn);
            Assert.Equal(0f, AudioListener.volume);
            Assert.True(WJSound2D.Mute);
            Assert.Same(off, panel.musicIcon.sprite);

            Tap(panel.musicBtn);
            Assert.Equal(1f, AudioListener.volume);
            Assert.False(WJSound2D.Mute);
            Assert.Same(on, panel.musicIcon.sprite);

            Tap(panel.closeBtn);
            EngineHost.Step(0.5f);
            Assert.False(panel);
        }

        [Fact]
        public void EachLinkButtonReachesItsUrl()
        {
            EngineHost.SetScreen(1024, 768);
            var panel = Show();
            Tap(panel.followBtn);
            Tap(panel.forparentsBtn);
            Tap(panel.usertermsBtn);
            Tap(panel.privacyBtn);
            Tap(panel.contactBtn);
            Tap(panel.rateUsBtn);
            // The follow link is opened with false; the parents, terms and privacy links are
            // opened with true.
            Assert.Equal(new[] { ("follow.url", false), ("parents.url", true), ("terms.url", true), ("privacy.url", true) },
                WJNative.OpenedURLs.Select(u => (u.Key, u.Value)));
            // Contact goes through a native action with key 2 instead of opening a URL.
            Assert.Equal((2, "contact.url"), (WJNative.Actions.Single().Key, WJNative.Actions.Single().Value));
            // The rate URL is the third element of the rating prompt.
            Assert.Equal("rate.url", WJNative.RatingPrompts.Single()[2]);
            // None of the link buttons closes the panel.
            Assert.True(panel);

            Tap(panel.showBtn);
            EngineHost.Step(0.5f);
            // The show button opens the award dialog for app id "app1" and then closes the panel.
            Assert.Equal("app1", WJNative.AwardDialogs.Single().Key);
            Assert.False(panel);
            Assert.Empty(EngineHost.Errors);
        }

        [Fact]
        public void HomeCallsBackAndStoreClosesAndCallsBack()
        {
            EngineHost.SetScreen(1024, 768);
            var panel = Show();
            Tap(panel.homeBtn);
            Assert.Equal(1, mHome);
            // Home calls back but leaves the panel open; store calls back and closes it.
            Assert.True(panel);

            Tap(panel.storeBtn);
            Assert.Equal(1, mStore);
            EngineHost.Step(0.5f);
            Assert.False(panel);
        }

        [Fact]
        public void TheStoreLabelAndBadgeFollowThePurchase()
        {
            EngineHost.SetScreen(1024, 768);
            var store = Show(true, true);
            // With isStore set, the label stays "Store" and the purchased badge shows.
            Assert.Equal("Store", Label(store.storeBtn));
            Assert.True(store.purchasedIcon.gameObject.activeSelf);

            var subscription = Show(false, true);
            // In subscription mode the label reflects the purchase and the badge stays hidden.
            Assert.Equal("Subscribed", Label(subscription.storeBtn));
            Assert.False(subscription.purchasedIcon.gameObject.activeSelf);
            Assert.Equal("Subscribe", Label(Show(false, false).storeBtn));
        }

        [Fact]
        public void InAChineseBuildTheStoreIsAnInertLogo()
        {
            EngineHost.SetScreen(1024, 768);
            WJNative.Channel = "XIAOMI";
            var panel = Show();
            // With a Chinese channel, every child of the store button is hidden and a tap calls
            // nothing back.
            Assert.All(panel.storeBtn.transform.Cast<Transform>(), c => Assert.False(c.gameObject.activeSelf));
            Tap(panel.storeBtn);
            Assert.Equal(0, mStore);
            Assert.Equal("主页", Label(panel.homeBtn));
        }

        [Fact]
        public void RedeemClosesThePanelAndOpensTheRedeemDialogUnlessDisabledInReview()
        {
            EngineHost.SetScreen(1024, 768);
            RedeemCodeTests.RegisterDialog("RedeemCodeL");
            var panel = Show();
            Tap(panel.redeemBtn);
            EngineHost.Step(0.5f);
            Assert.False(panel);
            // Only one redeem dialog exists at a time, so this returns the one the tap opened,
            // built from "RedeemCodeL".
            var dialog = RedeemCodeManager.Show(false);
            Assert.StartsWith("RedeemCodeL", dialog.name);
            RedeemCodeManager.Close();

            // In review, with redeemcode listed as disabled, the redeem button is hidden.
            MainApp.SummaryModel.Instance = new MainApp.SummaryModel { inReview = true, disabledInReview = { "redeemcode" } };
            Assert.False(Show().redeemBtn.gameObject.activeSelf);
        }
    }
}
