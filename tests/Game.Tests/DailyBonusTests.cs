/*
 * Builds a DailyBonusPanel prefab in code, opens it through DailyBonusManager.Show and drives it
 * with taps, timed engine steps and the WJNative reward-video hooks. The tests share state through
 * PlayerPrefs: bonus_key holds the index of the last claimed day and bonus_claim_date holds the
 * date it was claimed. The claim callback records each (day, kind) pair in claims, and the close
 * callback counts into closed. In these tests the second value is 0 for a tapped day, 1 for a day
 * won by video, and 2 and 3 for a box opened by tap and by video. Show registers the prefab on
 * first use and waits 3 s so the opening has finished before any tap.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Spine.Unity;
using TORVILOR.MODULE;
using TORVILOR.MODULE.DailyBonus;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    /// <summary>The daily bonus: day panel, claim, one-more video and gift box, opened through DailyBonusManager.</summary>
    public class DailyBonusTests : EngineTest
    {
        /// <summary>
        /// Month and day are not zero padded, so the string matches what the panel writes to
        /// bonus_claim_date, as the first test asserts.
        /// </summary>
        static readonly string Today = $"{DateTime.Now.Year}-{DateTime.Now.Month}-{DateTime.Now.Day}";
        /// <summary>
        /// Each (i, k) pair handed to the claim callback, in call order; xUnit makes a new instance
        /// per test, so it starts empty.
        /// </summary>
        readonly List<(int, int)> claims = new List<(int, int)>();
        /// <summary>
        /// Two icons of different sizes, so the assertions can tell which gift the box shows: the
        /// first box opening shows boxIcons[0], the next boxIcons[1].
        /// </summary>
        readonly Texture2D[] boxIcons;
        int closed;

        public DailyBonusTests() { boxIcons = new[] { new Texture2D(40, 20), new Texture2D(20, 40) }; }

        /// <summary>
        /// Gives the day panel and the box panel the same video button: an image with three texts
        /// and an icon whose texture is named ads_s. The test without a ready video expects that
        /// name to stay.
        /// </summary>
        static RawImage VideoButton(Transform parent, out Image btn, out Text t0, out Text t1, out Text t2)
        {
            btn = Ui<Image>("getMore", parent, 300, -400);
            t0 = Ui<Text>("t0", btn.transform, 0, 0, 10);
            t1 = Ui<Text>("t1", btn.transform, 0, 0, 10);
            t2 = Ui<Text>("t2", btn.transform, 0, 0, 10);
            var icon = Ui<RawImage>("icon", btn.transform, 0, 0, 10);
            icon.texture = new Texture2D(2, 2) { name = "ads_s" };
            return icon;
        }

        /// <summary>The DailyBonusPanel prefab: the day panel, the box panel, the finger and over all the mask.</summary>
        internal static void RegisterPanel()
        {
            // Components are added to an asset object and only registered as a prefab at the end,
            // once every field of the script is set.
            var root = EngineHost.NewAsset("DailyBonusPanel");
            root.AddComponent<RectTransform>();
            root.AddComponent<Canvas>();
            var p = root.AddComponent<DailyBonusMainScript>();
            var r = root.transform;

            p.dayPanel = Ui<CanvasGroup>("day", r);
            p.dayPanel.gameObject.SetActive(false);
            var d = p.dayPanel.transform;
            var cells = Ui<Canvas>("cells", d).transform;
            // Five day cells 200 apart, from x = -400 to 400, each with the item RawImage that
            // tests tap and the got mark whose activity tracks claimed days.
            p.days = Enumerable.Range(0, 5).Select(i =>
            {
                var day = Ui<BonusItemScript>("day" + i, cells, -400 + 200 * i, 0, 150);
                day.block = day.gameObject.AddComponent<Image>();
                day.dayName = Ui<Text>("name", day.transform, 0, 60, 20);
                day.itemBg = Ui<Image>("itemBg", day.transform, 0, 0, 120);
                day.item = Ui<RawImage>("item", day.itemBg.transform);
                day.gotMark = Ui<RectTransform>("got", day.transform, 50, -50, 10).gameObject;
                return day;
            }).ToArray();
            p.panelTitle = Ui<Text>("title", d, 0, 450);
            p.giftPanel = Ui<RectTransform>("gift", d).gameObject;
            p.giftRoot = Ui<Image>("giftRoot", p.giftPanel.transform, 0, 300).rectTransform;
            p.closeBtn = Ui<Image>("close", d, 800, 450);
            p.thanksBtn = Ui<Text>("thanks", d, -300, -400);
            // The out parameters write the button and its texts straight into the script's fields.
            p.videoIcon = VideoButton(d, out p.getMoreBtn, out p.btnText, out p.btnText1, out p.btnText2);

            // The box panel starts hidden; it is the view the tests get once day five has been
            // claimed.
            p.boxPanel = Ui<RectTransform>("box", r).gameObject;
            p.boxPanel.SetActive(false);
            var b = p.boxPanel.transform;
            p.boxPanelTitle = Ui<Text>("boxTitle", b, 0, 450);
            p.boxAnim = Ui<SkeletonGraphic>("boxAnim", b, 0, 0, 300);
            p.boxGiftRoot = Ui<Image>("boxGiftRoot", b, 0, 300).rectTransform;
            p.giftItem = Ui<RawImage>("giftItem", p.boxGiftRoot);
            p.boxCoinText = Ui<Text>("coins", p.boxGiftRoot, 0, -80, 20);
            p.boxCloseBtn = Ui<Image>("boxClose", b, 800, 450);
            p.boxThanksBtn = Ui<Text>("boxThanks", b, -300, -400);
            p.boxVideoIcon = VideoButton(b, out p.boxGetMoreBtn, out p.boxBtnText, out p.boxBtnText1, out p.boxBtnText2);

            p.charRoot = Ui<RectTransform>("char", r);
            p.successParticle = Ui<SortLayerHelperScript>("particle", r);
            p.successParticle.gameObject.SetActive(false);
            p.fingerHint = Ui<FingerHintScript>("finger", r, 0, 0, 10);
            p.fingerHint.graphic = p.fingerHint.gameObject.AddComponent<SkeletonGraphic>();
            p.fingerHint.graphic.raycastTarget = false;
            // The mask is sized 3000 to cover the whole panel; tests expect it inactive once a
            // video flow has ended.
            p.panelMask = Ui<Image>("mask", r, 0, 0, 3000).rectTransform;
            EngineHost.RegisterPrefab("DailyBonusPanel", root);
            // Registered under ClaimCoin/ so a resource load of either name returns a texture
            // carrying that name.
            EngineHost.RegisterResource("ClaimCoin/ads", new Texture2D(2, 2) { name = "ads" });
            EngineHost.RegisterResource("ClaimCoin/ads_s", new Texture2D(2, 2) { name = "ads_s" });
        }

        /// <summary>
        /// coins defaults to null; the last test shows that the box only opens when coin amounts
        /// are passed. The 3 s step lets the opening run before the test taps.
        /// </summary>
        DailyBonusMainScript Show(int[] coins = null)
        {
            if (Resources.Load<GameObject>("DailyBonusPanel") == null) RegisterPanel();
            var icons = Enumerable.Range(0, 5).Select(i => new Texture2D(60, 30)).ToArray();
            var panel = DailyBonusManager.Show(icons, boxIcons, coins, "UI", null, (i, k) => claims.Add((i, k)), true, () => closed++);
            EngineHost.Step(3f);
            return panel;
        }

        /// <summary>
        /// A past date such as 2000-1-1 makes the next day due, so Show opens again.
        /// </summary>
        static void SetClaimed(int dayIndex, string date)
        {
            PlayerPrefs.SetInt("bonus_key", dayIndex);
            PlayerPrefs.SetString("bonus_claim_date", date);
        }

        static void AssertAt(Transform target, Transform t) => Assert.True(Vector3.Distance(target.position, t.position) < 0.01f);

        /// <summary>
        /// Claims day 0 today and checks the saved prefs and the callback. A second Show on the
        /// same day returns null. Thanks then closes the panel and calls the close callback once.
        /// Backdating the claim makes Show return a panel again.
        /// </summary>
        [Fact]
        public void ClaimingTodaySavesTheDayAndTheNextShowReturnsNullUntilTheNextDay()
        {
            var panel = Show();
            Assert.NotNull(panel);
            Tap(panel.days[0].item);
            Assert.Equal((0, Today), (PlayerPrefs.GetInt("bonus_key"), PlayerPrefs.GetString("bonus_claim_date")));
            Assert.Equal(new[] { (0, 0) }, claims);
            Assert.Null(DailyBonusManager.Show(null, null, null, "UI", null, null));

            EngineHost.Step(4f);
            Tap(panel.thanksBtn);
            EngineHost.Step(3.5f);
            // Unity's overloaded == is true for a destroyed object, which Assert.Null would not
            // see.
            Assert.True(panel == null);
            Assert.Equal(1, closed);
            Assert.Empty(EngineHost.Errors);
            SetClaimed(0, "2000-1-1");
            Assert.NotNull(DailyBonusManager.Show(null, null, null, "UI", null, null));
        }

        /// <summary>
        /// With days 0 and 1 claimed earlier, day 2 is PreGot and the finger sits at its item,
        /// offset by (0.3, -0.4). Tapping day 3 claims nothing. Tapping day 2 claims (2, 0), marks
        /// it Got and moves the gift root onto its item.
        /// </summary>
        [Fact]
        public void ItemStatesFollowTheClaimedDaysAndTheFingerPointsAtTheDayToTap()
        {
            SetClaimed(1, "2000-1-1");
            var panel = Show();
            EngineHost.Step(2f);
            Assert.Equal(new[] { ItemState.Got, ItemState.Got, ItemState.PreGot, ItemState.Normal, ItemState.Normal },
                panel.days.Select(d => d.State));
            Assert.Equal(new[] { true, true, false, false, false }, panel.days.Select(d => d.gotMark.activeSelf));
            Assert.True(panel.fingerHint.graphic.enabled);
            Assert.Equal(panel.days[2].item.transform.position + new Vector3(0.3f, -0.4f), panel.fingerHint.transform.position);

            Tap(panel.days[3].item);
            Assert.Empty(claims);
            Tap(panel.days[2].item);
            EngineHost.Step(1f);
            Assert.Equal(new[] { (2, 0) }, claims);
            Assert.Equal(new[] { ItemState.Got, ItemState.Got, ItemState.Got, ItemState.Normal, ItemState.Normal },
                panel.days.Select(d => d.State));
            AssertAt(panel.giftRoot, panel.days[2].item.transform);
            Assert.Empty(EngineHost.Errors);
        }

        /// <summary>
        /// After day 0 is claimed, the one-more button plays the DayGetGift video. Only a watched
        /// video claims day 1 as (1, 1) and saves bonus_key 1. The mask is lifted either way.
        /// </summary>
        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void OneMoreVideoClaimsTheNextDayOnlyWhenWatched(bool watched)
        {
            WJNative.RewardVideoReady = true;
            var panel = Show();
            Tap(panel.days[0].item);
            EngineHost.Step(4f);
            Tap(panel.getMoreBtn);
            Assert.Equal(new[] { "DayGetGift" }, WJNative.RewardVideosPlayed);
            WJNative.CloseRewardVideo(watched);
            EngineHost.Step(2f);
            Assert.Equal(watched ? new[] { (0, 0), (1, 1) } : new[] { (0, 0) }, claims);
            Assert.Equal(watched ? 1 : 0, PlayerPrefs.GetInt("bonus_key"));
            Assert.False(panel.panelMask.gameObject.activeSelf);
            if (watched) AssertAt(panel.giftRoot, panel.days[1].item.transform);
            Assert.Empty(EngineHost.Errors);
        }

        /// <summary>
        /// RewardVideoReady stays false here, so the tap plays no video, raises no mask and leaves
        /// the icon as ads_s.
        /// </summary>
        [Fact]
        public void WithTheVideoNotReadyTheOneMoreButtonStartsNothing()
        {
            var panel = Show();
            Tap(panel.days[0].item);
            EngineHost.Step(4f);
            Tap(panel.getMoreBtn);
            Assert.Empty(WJNative.RewardVideosPlayed);
            Assert.False(panel.panelMask.gameObject.activeSelf);
            Assert.Equal("ads_s", panel.videoIcon.texture.name);
            Assert.Empty(EngineHost.Errors);
        }

        /// <summary>
        /// Day five was claimed earlier, so Show returns null without coins and the box panel with
        /// them. The second tap, 1 s after the first, must not claim again: only (0, 2) is
        /// recorded, with the first icon and "+ 10". Once opened, the box does not open again that
        /// day. A watched BoxGetGift video then adds (1, 3) with the second icon and "+ 20".
        /// </summary>
        [Fact]
        public void AfterDayFiveTheGiftBoxOpensOnATapAndAWatchedVideoOpensTheNext()
        {
            SetClaimed(4, "2000-1-1");
            Assert.Null(DailyBonusManager.Show(null, null, null, "UI", null, null));
            var panel = Show(new[] { 10, 20 });
            Assert.NotNull(panel);
            Tap(panel.boxAnim);
            // Tapped again once the mask lifts, while the box is still leaving.
            EngineHost.Step(1f);
            Tap(panel.boxAnim);
            EngineHost.Step(3f);
            Assert.Equal(new[] { (0, 2) }, claims);
            Assert.Equal((boxIcons[0], "+ 10"), ((Texture2D)panel.giftItem.texture, panel.boxCoinText.text));
            Assert.Null(DailyBonusManager.Show(null, null, new[] { 10 }, "UI", null, null));

            WJNative.RewardVideoReady = true;
            Tap(panel.boxGetMoreBtn);
            Assert.Equal(new[] { "BoxGetGift" }, WJNative.RewardVideosPlayed);
            WJNative.CloseRewardVideo(true);
            EngineHost.Step(4f);
            Assert.Equal(new[] { (0, 2), (1, 3) }, claims);
            Assert.Equal((boxIcons[1], "+ 20"), ((Texture2D)panel.giftItem.texture, panel.boxCoinText.text));
            Assert.Empty(EngineHost.Errors);
        }
    }
}
