/*
 * Covers two scene scripts. LoadingSceneScript.Load goes from the current scene to a target
 * through a named loading scene that lasts a given time. LaunchSceneScript picks a branded panel
 * from WJNative.Channel and drives a progress bar and icon. Scenes are registered as builder
 * callbacks and switched by advancing game time.
 */
using Spine.Unity;
using TORVILOR;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    public class SceneTests : EngineTest
    {
        /// <summary>Scenes A and B, each with one object, and a loading scene; starts in A.</summary>
        static void ScenesFromA()
        {
            EngineHost.RegisterScene("A", () => new GameObject("InA"));
            EngineHost.RegisterScene("B", () => new GameObject("InB"));
            EngineHost.RegisterScene("Loading", () =>
            {
                var go = new GameObject("Loading");
                go.AddComponent<CanvasGroup>();
                go.AddComponent<LoadingSceneScript>();
            });
            // A frame after LoadScene lets scene A actually load before a test begins.
            SceneManager.LoadScene("A");
            EngineHost.Frame();
        }

        [Fact]
        public void LoadEndsOnTheTargetWithoutTheLoadingSceneAndASecondLoadWorks()
        {
            ScenesFromA();
            LoadingSceneScript.Load("B", "Loading", 0.5f);
            // At 0.4 s the 0.5 s loading scene is still showing and scene A is already gone.
            EngineHost.Step(0.4f);
            Assert.NotNull(GameObject.Find("Loading"));
            Assert.Null(GameObject.Find("InA"));
            EngineHost.Step(1f);
            Assert.Equal("B", SceneManager.GetActiveScene().name);
            Assert.NotNull(GameObject.Find("InB"));
            // Once loading ends, only the target scene remains and the loading scene's object is
            // destroyed.
            Assert.Null(GameObject.Find("Loading"));

            // A zero-length second load checks that the first load left nothing behind that blocks
            // another.
            LoadingSceneScript.Load("A", "Loading", 0f);
            EngineHost.Step(1f);
            Assert.Equal("A", SceneManager.GetActiveScene().name);
            Assert.Null(GameObject.Find("InB"));
            Assert.Null(GameObject.Find("Loading"));
            Assert.Empty(EngineHost.Errors);
        }

        [Fact]
        public void ALoadDuringALoadIsIgnored()
        {
            ScenesFromA();
            LoadingSceneScript.Load("B", "Loading", 0.5f);
            EngineHost.Step(0.1f);
            // This load comes while the first is still running and is expected to be dropped.
            LoadingSceneScript.Load("A", "Loading", 0f);
            EngineHost.Step(0.1f);
            // Only the first load's loading script exists.
            Assert.Single(Object.FindObjectsOfType<LoadingSceneScript>());
            EngineHost.Step(1.5f);
            // The run ends in B, the first load's target, not A.
            Assert.Equal("B", SceneManager.GetActiveScene().name);
            Assert.Null(GameObject.Find("Loading"));
            Assert.Empty(EngineHost.Errors);
        }

        static LaunchSceneScript LaunchScreen(string channel)
        {
            WJNative.Channel = channel;
            var settings = ScriptableObject.CreateInstance<SettingAsset>();
            settings.showHealthNotice = true;
            settings.showTorvilorGameCode = true;
            settings.copyRight = "(c) 2020";
            EngineHost.RegisterResource("SettingAsset", settings);
            var root = new GameObject("Launch", typeof(RectTransform)).transform;
            var s = root.gameObject.AddComponent<LaunchSceneScript>();
            s.Panel_CN = Ui<RectTransform>("Panel_CN", root);
            s.Panel_EN = Ui<RectTransform>("Panel_EN", root);
            // Both bars are built with 600 as their last argument, and both icons start at x 100,
            // y 5.
            s.ProgressBar_CN = Ui<Slider>("Bar", s.Panel_CN, 0, 0, 600);
            s.ProgressBar_EN = Ui<Slider>("Bar", s.Panel_EN, 0, 0, 600);
            s.Loading_CN = Ui<SkeletonGraphic>("Loading", s.Panel_CN, 100, 5);
            s.Loading_EN = Ui<SkeletonGraphic>("Loading", s.Panel_EN, 100, 5);
            s.LoadingText_CN = Ui<Text>("Text", s.Panel_CN);
            s.LoadingText_EN = Ui<Text>("Text", s.Panel_EN);
            s.HealthText = Ui<Text>("Health", root);
            s.CopyRightText = Ui<Text>("CopyRight", root);
            EngineHost.Frames(2);
            return s;
        }

        [Theory]
        [InlineData("XIAOMI", true)]
        [InlineData("GOOGLE_PLAY", false)]
        public void LaunchScreenShowsThePanelOfTheBranding(string channel, bool chinese)
        {
            var s = LaunchScreen(channel);
            Assert.Equal(chinese, s.Panel_CN.gameObject.activeSelf);
            Assert.Equal(!chinese, s.Panel_EN.gameObject.activeSelf);
            Assert.True(s.HealthText.gameObject.activeSelf);
            // Each branding shows its own loading text.
            Assert.Equal(chinese ? "加载中" : "Loading", (chinese ? s.LoadingText_CN : s.LoadingText_EN).text);
            Assert.Equal(chinese ? "(c) 2020" : "", s.CopyRightText.text);
            Assert.Empty(EngineHost.Errors);
        }

        [Fact]
        public void ProgressToOneFillsTheBarAndMovesTheIconToItsEnd()
        {
            var s = LaunchScreen("GOOGLE_PLAY");
            s.ProgressTo(1f);
            EngineHost.Step(0.4f);
            Assert.Equal(1f, s.ProgressBar_EN.value);
            // The icon moves from x 100 to 100 + 600 = 700, the end of the bar, and stays at y 5.
            Assert.Equal(new Vector2(700, 5), s.Loading_EN.rectTransform.anchoredPosition);
            Assert.Empty(EngineHost.Errors);
        }
    }
}
