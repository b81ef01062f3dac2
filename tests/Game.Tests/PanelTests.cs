/*
 * Tests the simple UI panels the way the game opens them, through their managers. Panel builds a
 * prefab asset under a path, holding the panel component, a container and a mask, and registers it
 * so the manager can instantiate it. Tests then give the prefab's fields UI elements, show the
 * panel, step time so the open animation finishes, tap elements and check callbacks and texts.
 * BackgroundAndBack pauses and resumes the host, for panels that react when the app returns.
 */
using System;
using System.Linq;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    /// <summary>The simple panels, opened through their managers and tapped as UGUI sends taps.</summary>
    public class PanelTests : EngineTest
    {
        static Canvas NewCanvas() => new GameObject("Canvas", typeof(Canvas)).GetComponent<Canvas>();

        /// <summary>A panel prefab: a container, and over it the mask, raised until the panel opens.</summary>
        static T Panel<T>(string path, out RectTransform container) where T : BasePanel
        {
            var root = EngineHost.NewAsset(path);
            root.AddComponent<RectTransform>();
            var panel = root.AddComponent<T>();
            container = (RectTransform)new GameObject("container", typeof(RectTransform)).transform;
            container.SetParent(root.transform, false);
            panel.container = container;
            // The mask is the root's last child, so it is drawn over the container.
            panel.maskLayer = Ui<Image>("mask", root.transform, 0, 0, 3000).rectTransform;
            EngineHost.RegisterPrefab(path, root);
            return panel;
        }

        static IconTextButton IconButton(string name, Transform parent, float x)
        {
            // The button is placed at x on a row at y -250, with its icon above its centre and its
            // name below.
            var b = Ui<Image>(name, parent, x, -250, 120).gameObject.AddComponent<IconTextButton>();
            b.icon = Ui<Image>("icon", b.transform, 0, 20, 60);
            b.btnName = Ui<Text>("name", b.transform, 0, -40, 60);
            return b;
        }

        static void BackgroundAndBack()
        {
            // Pausing and then resuming stands for the app leaving to the background and coming
            // back, which the photo viewer and rate prompt react to.
            EngineHost.SetPaused(true);
            EngineHost.SetPaused(false);
        }

        /// <summary>The ParentControlL prefab: titles, the target words, three digit boxes and ten number buttons.</summary>
        internal static void RegisterGate()
        {
            var p = Panel<ParentControlScript>("ParentControlL", out var c);
            p.title1 = Ui<Text>("title1", c, 0, 400);
            p.title2 = Ui<Text>("title2", c, 0, 300);
            p.targetTexts = Ui<Text>("target", c, 0, 200);
            p.displayText = new[] { Ui<Text>("d0", c, -100, 100), Ui<Text>("d1", c, 0, 100), Ui<Text>("d2", c, 100, 100) };
            // Each button's index is its digit, with buttons 100 apart from -450 to 450, so
            // numBtns[d] taps digit d.
            p.numBtns = Enumerable.Range(0, 10).Select(i => (Graphic)Ui<Image>(i.ToString(), c, -450 + i * 100, -200)).ToArray();
        }

        static ParentControlScript ShowGate(Action<bool> onValidated)
        {
            RegisterGate();
            NewCanvas();
            var gate = ParentControlManager.Show(true, onValidated);
            // Half a second lets the open animation finish before any tap.
            EngineHost.Step(0.5f);
            return gate;
        }

        /// <summary>The digits the gate asks for, read back from their words.</summary>
        internal static int[] Target(ParentControlScript gate) =>
            gate.targetTexts.text.Split(' ', StringSplitOptions.RemoveEmptyEntries)
                .Select(w => Enumerable.Range(0, 10).Single(d => I18N.Get("NUM_" + d) == w)).ToArray();

        [Fact]
        public void ParentGateOpensOnTheThreeDigitsShownAsWords()
        {
            bool? validated = null;
            var gate = ShowGate(v => validated = v);
            Assert.Equal("Parents Only", gate.title1.text);
            var digits = Target(gate);
            Assert.Equal(3, digits.Length);

            foreach (var d in digits) Tap(gate.numBtns[d]);
            Assert.Equal(string.Concat(digits), string.Concat(gate.displayText.Select(t => t.text)));
            EngineHost.Step(0.5f);

            Assert.True(validated);
            // Unity's bool conversion is false for a destroyed object, so the gate closed itself
            // after validating.
            Assert.False(gate);
            Assert.Empty(EngineHost.Errors);
        }

        [Fact]
        public void ParentGateShakesOnAWrongEntryClearsItAndIgnoresTapsDuringTheShake()
        {
            bool? validated = null;
            var gate = ShowGate(v => validated = v);
            var digits = Target(gate);
            // (d + 1) % 10 always differs from d; for example 9 gives 0.
            var wrong = gate.numBtns[(digits[0] + 1) % 10];

            // Three wrong digits fill the boxes and start a shake on the container.
            for (int i = 0; i < 3; i++) Tap(wrong);
            Assert.True(DOTween.IsTweening(gate.container));
            // This correct digit arrives during the shake and must be ignored: after 0.3 s the
            // boxes are empty and nothing has been validated.
            Tap(gate.numBtns[digits[0]]);
            EngineHost.Step(0.3f);
            Assert.All(gate.displayText, t => Assert.Equal("", t.text));
            Assert.Null(validated);

            foreach (var d in digits) Tap(gate.numBtns[d]);
            EngineHost.Step(0.5f);
            Assert.True(validated);
        }

        [Fact]
        public void PhotoSourceChooserOpensAndItsButtonsCallLoadAndTake()
        {
            var p = Panel<LoadFromAlbumScript>("LoadFromAlbumP", out var c);
            p.loadBtn = Ui<Image>("load", c, -200, 0, 150);
            p.takeBtn = Ui<Image>("take", c, 200, 0, 150);
            p.loadText = Ui<Text>("loadText", c, -200, 200);
            p.takeText = Ui<Text>("takeText", c, 200, 200);
            NewCanvas();
            int load = 0, take = 0;

            var chooser = LoadFromAlbumManager.Show(() => load++, () => take++, null);
            EngineHost.Step(0.5f);
            Tap(chooser.loadBtn);
            Tap(chooser.takeBtn);

            Assert.Equal("Load from Album", chooser.loadText.text);
            // Each button ran its own callback exactly once.
            Assert.Equal((1, 1), (load, take));
        }

        [Fact]
        public void PromoNoticeShowsItsTexturesAndGoCallsBack()
        {
            var p = Panel<ShowNotifyScript>("ShowNotifyL", out var c);
            p.mainImage = Ui<RawImage>("main", c, 0, 300);
            p.title = Ui<RawImage>("title", c, -300, 300);
            p.info = Ui<RawImage>("info", c, 300, 300);
            p.btnText = Ui<Text>("text", Ui<Image>("go", c, 0, -300, 150).transform);
            p.closeBtn = Ui<Image>("close", c, 400, 400);
            NewCanvas();
            Texture2D main = new Texture2D(4, 4), title = new Texture2D(4, 4), info = new Texture2D(4, 4);
            int go = 0;

            var notice = ShowNotifyManager.Show(main, title, info, () => go++);
            EngineHost.Step(1f);
            // The go button is the text's parent, so tapping it must run the callback once.
            Tap(notice.btnText.transform.parent);

            Assert.Equal((main, title, info), ((Texture2D)notice.mainImage.texture, (Texture2D)notice.title.texture, (Texture2D)notice.info.texture));
            Assert.Equal("Go Now", notice.btnText.text);
            Assert.Equal(1, go);
            // The close button the notice leaves at scale zero takes no taps.
            EngineHost.Step(0.5f);
            // The notice must still exist half a second later.
            Assert.True(notice);
        }

        [Fact]
        public void PhotoViewerHandsOnThePhotoAndFinishesOneShareOnTheReturn()
        {
            var p = Panel<ViewScreenPhotoScript>("ViewScreenPhotoL", out var c);
            p.photo = Ui<RawImage>("photo", c, 0, 100);
            p.showBtn = IconButton("show", c, -300);
            p.saveBtn = IconButton("save", c, 0);
            p.shareBtn = IconButton("share", c, 300);
            p.bubble = Ui<Image>("bubble", c, 600, 0);
            Ui<RawImage>("gift", p.bubble.transform);
            NewCanvas();
            Texture2D photo = new Texture2D(1600, 1200), gift = new Texture2D(30, 20), shown = null, saved = null, shared = null;
            int finished = 0;
            ViewScreenPhotoScript Show()
            {
                var v = ViewScreenPhotoManager.Show(photo, gift, t => shown = t, t => saved = t, t => shared = t, () => finished++);
                EngineHost.Step(0.5f);
                return v;
            }

            var viewer = Show();
            // The container is scaled to 1.5, and the photo width works out to 1600 × 0.68 / 1.5 ≈
            // 725.33.
            Assert.Equal(1.5f, viewer.container.localScale.x, 3);
            Assert.Equal(1600 * 0.68f / 1.5f, viewer.photo.rectTransform.sizeDelta.x, 2);
            Assert.True(viewer.bubble.gameObject.activeSelf);
            Assert.Same(gift, viewer.bubble.GetComponentInChildren<RawImage>().texture);
            // A round trip before any share must not finish anything.
            BackgroundAndBack();
            Assert.Equal(0, finished);

            Tap(viewer.showBtn);
            Tap(viewer.saveBtn);
            Tap(viewer.shareBtn);
            Assert.Equal((photo, photo, photo), (shown, saved, shared));
            BackgroundAndBack();
            BackgroundAndBack();
            // After one share, two round trips give one finish: a share finishes at most once.
            Assert.Equal(1, finished);

            viewer.Close();
            EngineHost.Step(0.5f);
            // Opened a second time, the viewer keeps the gift bubble hidden.
            Assert.False(Show().bubble.gameObject.activeSelf);
        }

        [Fact]
        public void IconTextButtonSetsIconLocalisedNameAndClick()
        {
            // The XIAOMI channel gives the Chinese name, and a font is registered under
            // Font/simhei.
            WJNative.Channel = "XIAOMI";
            var font = new Font("simhei");
            EngineHost.RegisterResource("Font/simhei", font);
            var button = IconButton("b", NewCanvas().transform, 0);
            var sprite = Sprite.Create(new Texture2D(8, 8), new Rect(0, 0, 8, 8), new Vector2(0.5f, 0.5f));
            int clicks = 0;

            button.Set(sprite, "SAVE_PHOTO", () => clicks++, 40);
            // The call with no arguments must leave the earlier sprite, text, font size and click
            // handler in place.
            button.Set();
            Tap(button);

            Assert.Same(sprite, button.icon.sprite);
            Assert.Equal(("保存", font, 40), (button.btnName.text, button.btnName.font, button.btnName.fontSize));
            Assert.Equal(1, clicks);
        }

        /// <summary>
        /// A native answer allowing the prompt, with a close countdown of 2.
        /// </summary>
        const string Allowed = "{\"ifButtShow\":true,\"buttCloseCountdown\":2}";

        static FiveStarRateScript RatePrompt()
        {
            var go = Ui<Image>("rate", NewCanvas().transform, 0, 0, 300).gameObject;
            var rate = go.AddComponent<FiveStarRateScript>();
            rate.url = "market://details?id=game";
            rate.closeBtn = Ui<RawImage>("close", go.transform, 250, 250, 60);
            return rate;
        }

        [Fact]
        public void RatePromptOpensTheStoreAndRewardsAReturnAfterFiveSeconds()
        {
            WJNative.Answers[148] = Allowed;
            var rate = RatePrompt();
            int rated = 0;
            rate.OnFinishRate = () => rated++;
            EngineHost.Step(0.5f);
            // On open the prompt is at full scale and its close button at scale zero.
            Assert.Equal((Vector3.one, Vector3.zero), (rate.transform.localScale, rate.closeBtn.transform.localScale));

            WJNative.NetworkAvailable = false;
            Tap(rate);
            // With no network the tap shows a message box and opens no URL. The next tap, with
            // network, opens the store url.
            Assert.Equal(new[] { "Please check your network connection." }, WJNative.MessageBoxes);
            WJNative.NetworkAvailable = true;
            Tap(rate);
            Assert.Equal(rate.url, WJNative.OpenedURLs.Single().Key);

            BackgroundAndBack();
            // The first return comes at once, under five seconds, so no reward is given.
            Assert.Equal(0, rated);
            // The reward time is moved six seconds into the past, so the next return counts as
            // over five seconds and sets the reviewed flag.
            PlayerPrefs.SetString("FiveStartRewardTime", DateTime.Now.AddSeconds(-6).ToString());
            BackgroundAndBack();
            Assert.Equal((1, 1), (PlayerPrefs.GetInt("Is_Reviewed_Store"), rated));

            EngineHost.Step(2.5f);
            // After 2.5 more seconds the close button has grown to full size.
            Assert.Equal(Vector3.one, rate.closeBtn.transform.localScale);
            Assert.Empty(EngineHost.Errors);
        }

        [Fact]
        public void RatePromptStaysHiddenOnceReviewed()
        {
            WJNative.Answers[148] = Allowed;
            PlayerPrefs.SetInt("Is_Reviewed_Store", 1);
            var rate = RatePrompt();
            EngineHost.Frames(2);
            // With the reviewed flag already set, the prompt destroys itself within two frames.
            Assert.False(rate);
        }
    }
}
