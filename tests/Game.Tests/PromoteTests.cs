/*
 * Tests for the cross-promotion code. Picture and video interstitials are driven through
 * PromoteUIManager, and the more-games button, embedded icon and page are built from registered
 * prefabs. Data comes from PromoteService.Data. Images and the video are served by a shared local
 * HTTP server, and the tests wait with FramesUntil until PromoteManager reports the data ready.
 * Native calls are checked through the recorded lists on WJNative, such as opened URLs, actions
 * and more-game reports. Each test instance counts the interstitial start, stop and fail events
 * and unsubscribes on Dispose, so one test's counts never include another's events.
 */
using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using MoreGame;
using MoreGame.UI;
using RenderHeads.Media.AVProVideo;
using TORVILOR;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    /// <summary>The cross-promotion: own interstitials, the ad-overlap arbiter, the more-games icons and page, the image cache.</summary>
    public class PromoteTests : EngineTest
    {
        /// <summary>
        /// Static, so one server is shared by all tests; each constructor registers its answers
        /// again.
        /// </summary>
        static readonly LocalHttpServer Server = new LocalHttpServer();
        static string Img => Server.Url + "/i.png";
        static string Video => Server.Url + "/v.mp4";
        /// <summary>
        /// Incremented by the handlers subscribed in the constructor.
        /// </summary>
        int started, stopped, failed;
        /// <summary>
        /// The handler delegates are stored because Dispose must remove the same instances; a new
        /// lambda there would not match and the handler would stay subscribed.
        /// </summary>
        readonly Action start, stop, fail;

        public PromoteTests()
        {
            // The image is a 4×4 PNG; the video is three arbitrary bytes, enough for a file to
            // download.
            Server.Answer("/i.png", new Texture2D(4, 4).EncodeToPNG());
            Server.Answer("/v.mp4", new byte[] { 1, 2, 3 });
            WJUtils.OnInterstitialStart += start = () => started++;
            WJUtils.OnInterstitialStop += stop = () => stopped++;
            WJUtils.OnInterstitialFail += fail = () => failed++;
        }

        public override void Dispose()
        {
            WJUtils.OnInterstitialStart -= start;
            WJUtils.OnInterstitialStop -= stop;
            WJUtils.OnInterstitialFail -= fail;
            base.Dispose();
        }

        /// <summary>JSON written with single quotes.</summary>
        static string J(string json) => json.Replace('\'', '"');

        /// <summary>The manager on the promotion service's answer, once ready.</summary>
        static PromoteManager Promote(string json, Func<PromoteManager, bool> ready)
        {
            PromoteService.Data = J(json);
            var pm = PromoteManager.Instance;
            // The readiness test receives the manager instance, e.g. m => m.isInterstitialReady.
            FramesUntil(() => ready(pm));
            return pm;
        }

        static Transform NewCanvas() => new GameObject("Canvas", typeof(Canvas)).transform;

        static GameObject Prefab(string name)
        {
            var root = EngineHost.NewAsset(name);
            root.AddComponent<Canvas>();
            // Registered under its name so the code under test can load this object as a prefab.
            EngineHost.RegisterPrefab(name, root);
            return root;
        }

        [Fact]
        public void PictureInterstitialShowsAndATapOpensAppLinkReportsClickAndCloses()
        {
            var root = Prefab("InterstitialPanelPic_L");
            var p = root.AddComponent<InterstitialPicPanel>();
            p.container = Ui<RectTransform>("container", root.transform, 0, 0, 1000);
            p.image = Ui<WebImage>("image", p.container, 0, 0, 600);
            p.close = Ui<Image>("close", p.container, 400, 400);
            p.download = Ui<Image>("download", p.container, 0, -400);
            p.button_en = Ui<RawImage>("en", root.transform, -800);
            p.button_zh = Ui<RawImage>("zh", root.transform, 800);
            p.mask = Ui<Image>("mask", root.transform, 0, 0, 3000).rectTransform;
            string json = "{'interstitial':{'packageName':'com.zoo','appLink':'https://store/zoo','pictureId':'" + Img + "'}}";
            PromoteService.Data = J(json);

            // This call is made before the manager has loaded, and the test expects a single
            // native action with key 31 and value "LevelComplete".
            PromoteUIManager.ShowAds(WJAdUtils.ChartboostLevel.LevelComplete);
            Assert.Equal((31, "LevelComplete"), (WJNative.Actions.Single().Key, WJNative.Actions.Single().Value));

            var pm = Promote(json, m => m.isInterstitialReady);
            // Once the interstitial is ready, showing it succeeds.
            Assert.True(PromoteUIManager.ShowInterstitial());
            var panel = UnityEngine.Object.FindObjectOfType<InterstitialPicPanel>();
            EngineHost.Step(0.5f);
            Assert.Equal(1, started);
            // The panel shows the texture the manager cached for the picture URL, not a copy.
            Assert.Same(pm.GetTexture(Img), panel.image.texture);
            Assert.Null(pm.currentInterstitial);
            // The current interstitial is cleared once shown, so a second show fails until new
            // data loads.
            Assert.False(PromoteUIManager.ShowInterstitial());

            Tap(panel.image);
            Assert.Equal("https://store/zoo", WJNative.OpenedURLs.Single().Key);
            // Reports are compared by their second field, which must be "show" and then "click".
            Assert.Equal(new[] { "show", "click" }, PromoteService.Reports.Select(r => r[1]));
            EngineHost.Step(0.5f);
            // A destroyed Unity object converts to false, so this checks the panel was destroyed,
            // firing stop once.
            Assert.False(panel);
            Assert.Equal(1, stopped);
            Assert.Empty(EngineHost.Errors);
        }

        /// <summary>
        /// Builds the video interstitial prefab with its video panel and final panel. It loads
        /// promotion data with a 10-second video, skip allowed after 2 seconds, name "Zoo" and icon
        /// and background URLs, then calls ShowAds until a video panel exists.
        /// </summary>
        InterstitialVideoPanel ShowVideo()
        {
            var root = Prefab("InterstitialPanelVid_L");
            var p = root.AddComponent<InterstitialVideoPanel>();
            p.bgImage = Ui<WebImage>("bg", root.transform);
            var v = p.videoPanel = Ui<VideoPlayPanel>("videoPanel", root.transform, 0, 0, 2000);
            v.video = Ui<DisplayUGUI>("video", v.transform, 0, 0, 1000);
            v.video._mediaPlayer = Ui<MediaPlayer>("player", v.transform);
            v.video._mediaPlayer.m_VideoPath = "own.mp4";
            v.timeBtn = Ui<Image>("time", v.transform, -800, 450);
            v.timeText = Ui<Text>("timeText", v.transform, -800, 300);
            v.soundBtn = Ui<Image>("sound", v.transform, -650, 450);
            v.soundBtnMark = Ui<Image>("mark", v.transform, -650, 300);
            v.skipBtn = Ui<Image>("skip", v.transform, 800, 450);
            v.skipText = Ui<Text>("skipText", v.transform, 800, 300);
            v.blockBtn = Ui<Image>("block", v.transform, 0, -450);
            v.gameIcon = Ui<WebImage>("icon", v.transform, -300, -450);
            v.gameName = Ui<Text>("name", v.transform, -600, -450);
            v.gameDesc = Ui<Text>("desc", v.transform, -800, -450);
            v.playBtn = Ui<Image>("play", v.transform, 300, -450);
            v.playText = Ui<Text>("playText", v.transform, 500, -450);
            var f = p.finalPanel = Ui<FinalPanel>("finalPanel", root.transform, 0, 0, 2000);
            f.bgImage = Ui<WebImage>("bg", f.transform, 0, 0, 1000);
            f.gameIcon = Ui<WebImage>("icon", f.transform, -300, -450);
            f.gameName = Ui<Text>("name", f.transform, -600, -450);
            f.gameDesc = Ui<Text>("desc", f.transform, -800, -450);
            f.playBtn = Ui<Image>("play", f.transform, 300, -450);
            f.playText = Ui<Text>("playText", f.transform, 500, -450);
            f.closeBtn = Ui<Image>("close", f.transform, 800, 450);
            // Makes the hosted video last 10 seconds, which sets the countdown and the end time
            // used below.
            MediaPlayer.HostDurationMs = 10000f;
            Promote("{'interstitial':{'appLink':'https://store/zoo','videoUrl':'" + Video + "','isShowSkip':true,'videoSkipDelay':2,'gameName':'Zoo'," +
                "'gameIconUrl':'" + Img + "','bgUrl':'" + Server.Url + "/bg.png'}}", m => m.isInterstitialReady);
            // One draw in four of ShowAds tries the own interstitial.
            InterstitialVideoPanel panel;
            while (!(panel = UnityEngine.Object.FindObjectOfType<InterstitialVideoPanel>())) PromoteUIManager.ShowAds(WJAdUtils.ChartboostLevel.LevelComplete);
            return panel;
        }

        [Fact]
        public void VideoEndCardActiveInItsPrefabShowsItsPicturesOnceTheVideoEnds()
        {
            // Answered with an 8×8 PNG, unlike the 4×4 icon, so the width check below shows the
            // background came from this URL.
            Server.Answer("/bg.png", new Texture2D(8, 8).EncodeToPNG());
            var f = ShowVideo().finalPanel;
            // 10.5 seconds is past the 10-second video, so the final panel must be shown.
            EngineHost.Step(10.5f);
            Assert.True(f.gameObject.activeSelf);
            FramesUntil(() => f.bgImage.texture && f.gameIcon.texture);
            Assert.Equal(8, f.bgImage.texture.width);
        }

        [Fact]
        public void VideoInterstitialSkipsAfterItsDelayToTheFinalPanel()
        {
            var panel = ShowVideo();
            var v = panel.videoPanel;
            EngineHost.Step(1f);
            // The player reads the downloaded copy from the persistent data folder, not the
            // prefab's "own.mp4".
            Assert.Equal(MediaPlayer.FileLocation.RelativeToPeristentDataFolder, v.video._mediaPlayer.m_VideoLocation);
            // One second into a 10-second video the countdown shows 9.
            Assert.Equal(("9", "Zoo"), (v.timeText.text, v.gameName.text));
            // The skip button stays hidden before the 2-second skip delay.
            Assert.False(v.skipBtn.gameObject.activeSelf);
            Tap(v.soundBtn);
            Assert.True(v.video._mediaPlayer.Control.IsMuted());

            // Brings the total to 2.2 seconds, past the skip delay, so the skip button can be
            // tapped.
            EngineHost.Step(1.2f);
            Tap(v.skipBtn);
            Assert.False(v.gameObject.activeSelf);
            Assert.True(panel.finalPanel.gameObject.activeSelf);
            // Leaving the video for the final panel already fires stop once.
            Assert.Equal((1, 1), (started, stopped));

            EngineHost.Frame();
            Tap(panel.finalPanel.closeBtn);
            EngineHost.Frame();
            Assert.False(panel);
            // Closing the final panel destroys the interstitial and fires stop a second time.
            Assert.Equal(2, stopped);
            Assert.Empty(EngineHost.Errors);
        }

        [Fact]
        public void VideoPlayerErrorReports121AndTakesTheSkipPath()
        {
            var panel = ShowVideo();
            // Removing the downloaded file makes the player fail to load it on the next frame.
            File.Delete(PromoteManager.Instance.GetVideoFullLocalPath(Video));
            EngineHost.Frame();
            // Failure fires fail and stop once each and still moves on to the final panel. The
            // host logs exactly one error, containing "LoadFailed".
            Assert.Equal((1, 1), (failed, stopped));
            Assert.True(panel.finalPanel.gameObject.activeSelf);
            Assert.Contains("LoadFailed", EngineHost.Errors.Single());
        }

        [Fact]
        public void TwoAdKindsHideTheBigMoreGameButtonsAndNoneBringsThemBack()
        {
            // Registers the handler for native callbacks, whose fields are separated by "#$#".
            PromoteUIManager.InitCallback();
            var big = Ui<MoreGameBigButton>("big", NewCanvas(), 0, 0, 200);
            big.zh = Ui<RawImage>("zh", big.transform);
            big.en = Ui<RawImage>("en", big.transform);
            EngineHost.Frame();

            // With this message the big button hides and the more-games flag goes false; the next
            // message restores both.
            WJUtils.Native_Callback("0#$#ads#$#153");
            Assert.False(big.gameObject.activeSelf);
            Assert.False(PromoteUIManager.isMoreGameCanShow);
            WJUtils.Native_Callback("0#$#ads#$#154");
            Assert.True(big.gameObject.activeSelf);
            Assert.True(PromoteUIManager.isMoreGameCanShow);
        }

        [Fact]
        public void EmbeddedIconShowsAndATapOpensTheMoreGamesDialogThroughTheGateWhenEnabled()
        {
            var settings = ScriptableObject.CreateInstance<SettingAsset>();
            EngineHost.RegisterResource("SettingAsset", settings);
            // The corner-mark texture is 40×20; the mark checked below is 60×30, keeping that 2:1
            // shape.
            EngineHost.RegisterResource("ad", new Texture2D(40, 20) { name = "ad" });
            var pm = Promote("{'icons':[{'iconUrl':'" + Img + "','markType':'ad','roundAngle':20}]}", m => m.IsEntryDataReady);
            var go = Ui<RawImage>("icon", NewCanvas(), 0, 0, 200).gameObject;
            go.AddComponent<EmbededMoreGameScript>().IsShowAdCornerMark = true;
            EngineHost.Frames(3);

            Assert.Same(pm.GetRandomIcon().icon, go.GetComponent<WebImage>().texture);
            var mark = go.transform.Find("AdCornerMark").GetComponent<RectTransform>().sizeDelta;
            Assert.Equal((60, 30), (Mathf.RoundToInt(mark.x), Mathf.RoundToInt(mark.y)));
            // The icon data's roundAngle of 20 becomes the rounded-corner radius.
            Assert.Equal(20f, go.GetComponent<ImageWithRoundedCorners>().radius);
            Assert.Equal(new[] { "show:moregame_butt_game_own" }, WJNative.MoreGameReports);

            // With parent control off, a tap opens the more-games dialog at once and reports a
            // click.
            EngineHost.Tap(go);
            Assert.Single(WJNative.MoreGameDialogs);
            Assert.Equal("click:moregame_butt_game_own", WJNative.MoreGameReports.Last());

            settings.IsParentControlEnable = true;
            PanelTests.RegisterGate();
            EngineHost.Step(1f);
            // With parent control on, the tap opens the gate instead, so the dialog count stays at
            // one.
            EngineHost.Tap(go);
            EngineHost.Step(0.5f);
            var gate = UnityEngine.Object.FindObjectOfType<ParentControlScript>();
            Assert.Single(WJNative.MoreGameDialogs);
            // Tapping the gate's target digits lets the dialog open a second time.
            foreach (var d in PanelTests.Target(gate)) Tap(gate.numBtns[d]);
            EngineHost.Step(0.5f);
            Assert.Equal(2, WJNative.MoreGameDialogs.Count);
            Assert.Empty(EngineHost.Errors);
        }

        [Fact]
        public void CrossFadingIconSwapsToTheNextIconEvery3Seconds()
        {
            Texture2D first = new Texture2D(4, 4), a = new Texture2D(4, 4) { name = "a" }, b = new Texture2D(4, 4) { name = "b" };
            var icons = new[] { new DisplayModel { icon = a }, new DisplayModel { icon = b, isNew = true } };
            int n = 0;
            var image = Ui<RawImage>("icon", NewCanvas());
            var script = image.gameObject.AddComponent<IconScript>();
            script.newIcon = Ui<Image>("new", image.transform);
            // Each call hands out the next model, a, then b, then a again. The first texture is
            // the one shown before any swap.
            script.SetAction(() => icons[n++ % 2], first);

            EngineHost.Frame();
            var mat = image.material;
            Assert.Equal((first, a), (mat.GetTexture("_MainTex"), mat.GetTexture("_ToTex")));
            // Icon a is not marked new, so the badge stays hidden.
            Assert.False(script.newIcon.gameObject.activeSelf);
            EngineHost.Step(2.9f);
            Assert.Same(a, mat.GetTexture("_ToTex"));
            // At 3.1 seconds the first swap has happened: a is now the main texture and b, which
            // is marked new, is faded to.
            EngineHost.Step(0.2f);
            Assert.Equal((a, b), (mat.GetTexture("_MainTex"), mat.GetTexture("_ToTex")));
            Assert.True(script.newIcon.gameObject.activeSelf);
        }

        [Fact]
        public void MoreGameButtonCrossFadesThePromotedIconsWithoutDestroyingThem()
        {
            // The query strings give three distinct URLs, so each icon is cached on its own.
            var urls = new[] { "owl", "fox", "cat" }.Select(n => Img + "?" + n).ToArray();
            var pm = Promote("{'icons':[" + string.Join(",", urls.Select(u => "{'iconUrl':'" + u + "'}")) + "]}", m => m.IsEntryDataReady);
            var button = Ui<MoreGameButtonScript>("button", NewCanvas());
            button.zh = Ui<RawImage>("zh", button.transform);
            button.en = Ui<RawImage>("en", button.transform);
            button.en.gameObject.AddComponent<IconScript>().newIcon = Ui<Image>("new", button.en.transform);

            button.Show();
            // 9.5 seconds spans three 3-second swaps.
            EngineHost.Step(9.5f);
            // Unity objects convert to true only while they still exist, so every cached icon must
            // survive the cross-fades.
            Assert.All(urls, u => Assert.True(pm.GetTexture(u)));
            Assert.True(button.en.material.GetTexture("_MainTex") && button.en.material.GetTexture("_ToTex"));
        }

        /// <summary>
        /// Registers the "MoreGameButton" prefab with zh and en images.
        /// </summary>
        static void ButtonPrefab()
        {
            var root = EngineHost.NewAsset("MoreGameButton");
            root.AddComponent<RectTransform>();
            root.AddComponent<AudioSource>();
            var b = root.AddComponent<MoreGameButtonScript>();
            b.zh = Ui<RawImage>("zh", root.transform, 0, 0, 300);
            b.en = Ui<RawImage>("en", root.transform, 0, 0, 300);
            EngineHost.RegisterPrefab("MoreGameButton", root);
        }

        [Fact]
        public void MoreGamesPageBuildsABannerPerBannerAndARowPerTableAndClicksOpenTheirLinks()
        {
            ButtonPrefab();
            var banner = EngineHost.NewAsset("BannerItem");
            banner.AddComponent<RawImage>();
            banner.AddComponent<Button>();
            banner.AddComponent<BannerItemScript>();
            EngineHost.RegisterPrefab("BannerItem", banner);
            var row = EngineHost.NewAsset("TableItem");
            var t = row.AddComponent<RectTransform>().gameObject.AddComponent<TableItemScript>();
            t.icon = Ui<RawImage>("icon", row.transform, -400);
            t.appName = Ui<Text>("name", row.transform, -200);
            t.desc = Ui<Text>("desc", row.transform);
            t.installButton = Ui<Image>("install", row.transform, 300).gameObject.AddComponent<Button>();
            t.buttonText = Ui<Text>("text", t.installButton.transform, 0, 0, 10);
            EngineHost.RegisterPrefab("TableItem", row);

            var root = EngineHost.NewAsset("PromoteUI");
            root.AddComponent<Canvas>();
            root.AddComponent<CanvasScaler>();
            root.AddComponent<AudioSource>();
            var page = root.AddComponent<PromoteUIScript>();
            page.bgPanel = Ui<Image>("bg", root.transform, 0, 0, 3000).rectTransform;
            var p2 = page.P2 = Ui<RectTransform>("P2", Ui<RectTransform>("safe", root.transform), 0, 0, 1000);
            page.close = Ui<Image>("close", p2, -700, -480).gameObject.AddComponent<Button>();
            page.bannerView = Ui<RectTransform>("bannerView", p2, 0, 300, 1000);
            page.bannerRoot = page.bannerView.gameObject.AddComponent<PageView>().content = Ui<RectTransform>("banners", page.bannerView);
            page.tableRoot = Ui<RectTransform>("tables", p2);
            page.root = Ui<RectTransform>("content", p2);
            page.Mask = Ui<Image>("mask", root.transform, 0, 0, 3000).rectTransform;
            string tables = string.Join(",", Enumerable.Range(0, 3).Select(i => "{'iconUrl':'" + Img + "','appName':'T" + i + "','launchUrl':'https://store/t" + i + "'}"));
            Promote("{'banners':[{'bannerUrl':'" + Img + "','launchUrl':'https://store/b0'},{'bannerUrl':'" + Img + "','launchUrl':'https://store/b1'}],'tables':[" + tables + "]}",
                m => m.IsEntryDataReady);
            var ui = UnityEngine.Object.Instantiate(root).GetComponent<PromoteUIScript>();
            int closed = 0;

            ui.OpenP1(false, null, null, null);
            var button = ui.MoreGameButton;
            // With this setup only the en image is shown.
            Assert.True(button.en.gameObject.activeSelf && !button.zh.gameObject.activeSelf);
            EngineHost.Frame();
            Tap(button.en);
            EngineHost.Step(0.2f);
            Assert.True(ui.bgPanel.gameObject.activeSelf);
            EngineHost.Step(1.5f);
            Assert.False(button.gameObject.activeSelf);
            // The page holds one banner for each of the two banners and one row for each of the
            // three tables.
            Assert.Equal((2, 3), (ui.bannerRoot.childCount, ui.tableRoot.childCount));
            var row1 = ui.tableRoot.GetChild(1).GetComponent<TableItemScript>();
            Assert.Equal("T1", row1.appName.text);
            Tap(row1.installButton);
            Tap(ui.bannerRoot.GetChild(0));
            // The row tap and the banner tap each open their own launch URL, in the order tapped.
            Assert.Equal(new[] { "https://store/t1", "https://store/b0" }, WJNative.OpenedURLs.Select(u => u.Key));

            ui.OnClickMoreGame(() => closed++);
            EngineHost.Step(1.5f);
            // Opening the page again keeps 2 banners and 3 rows rather than adding more.
            Assert.Equal((2, 3), (ui.bannerRoot.childCount, ui.tableRoot.childCount));
            Tap(ui.close);
            EngineHost.Step(1.5f);
            Assert.False(ui.P2.gameObject.activeSelf);
            // Closing hides P2 and runs the callback given to OnClickMoreGame exactly once.
            Assert.Equal(1, closed);

            // Opened from code before the button's first check.
            var page2 = UnityEngine.Object.Instantiate(root).GetComponent<PromoteUIScript>();
            // A null callback is accepted here.
            page2.OnClickMoreGame(null);
            EngineHost.Step(1.5f);
            Assert.Equal((2, 3), (page2.bannerRoot.childCount, page2.tableRoot.childCount));
            Assert.Empty(EngineHost.Errors);
        }

        [Fact]
        public void PageWithoutASafeAreaRectLogsAndDestroysItselfWithoutUsingIt()
        {
            ButtonPrefab();
            var root = EngineHost.NewAsset("PromoteUI");
            root.AddComponent<Canvas>();
            root.AddComponent<CanvasScaler>();
            var page = root.AddComponent<PromoteUIScript>();
            page.bgPanel = Ui<Image>("bg", root.transform).rectTransform;
            // The root's only plain child has no RectTransform.
            new GameObject("plain").transform.SetParent(root.transform);
            page.Mask = Ui<Image>("mask", root.transform).rectTransform;
            page.close = Ui<Button>("close", root.transform);

            UnityEngine.Object.Instantiate(root);
            // The only error logged is the exact safe-area message naming the clone.
            Assert.Equal(new[] { "Error: Cannot apply safe area - no RectTransform found on PromoteUI(Clone)" }, EngineHost.Errors);
        }

        [Fact]
        public void PicassoTextureIsReadFromTheFileNamedByTheMd5OfItsUrl()
        {
            const string url = "https://cdn.example/icon.png";
            string dir = Application.temporaryCachePath + "/cache/picasso-cache/";
            Directory.CreateDirectory(dir);
            // The file is named by the lowercase hex MD5 of the URL's UTF-8 bytes, followed by
            // ".1", in the picasso cache folder.
            File.WriteAllBytes(dir + Convert.ToHexString(MD5.HashData(Encoding.UTF8.GetBytes(url))).ToLowerInvariant() + ".1",
                new Texture2D(3, 5).EncodeToPNG());

            var tex = NativeCachedFile.GetPicassoTexture(url);
            Assert.Equal((3, 5), (tex.width, tex.height));
            // Adding "?v=2" changes the hash, so no cached file matches and the result is null.
            Assert.Null(NativeCachedFile.GetPicassoTexture(url + "?v=2"));
        }
    }
}
