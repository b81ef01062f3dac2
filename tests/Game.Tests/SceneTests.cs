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
            SceneManager.LoadScene("A");
            EngineHost.Frame();
        }

        [Fact]
        public void LoadEndsOnTheTargetWithoutTheLoadingSceneAndASecondLoadWorks()
        {
            ScenesFromA();
            LoadingSceneScript.Load("B", "Loading", 0.5f);
            EngineHost.Step(0.4f);
            Assert.NotNull(GameObject.Find("Loading"));
            Assert.Null(GameObject.Find("InA"));
            EngineHost.Step(1f);
            Assert.Equal("B", SceneManager.GetActiveScene().name);
            Assert.NotNull(GameObject.Find("InB"));
            Assert.Null(GameObject.Find("Loading"));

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
            LoadingSceneScript.Load("A", "Loading", 0f);
            EngineHost.Step(0.1f);
            Assert.Single(Object.FindObjectsOfType<LoadingSceneScript>());
            EngineHost.Step(1.5f);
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
            var root = new GameObject("Launch", typeof(RectTransform));
            var s = root.AddComponent<LaunchSceneScript>();
            s.Panel_CN = (RectTransform)UI("Panel_CN", root).transform;
            s.Panel_EN = (RectTransform)UI("Panel_EN", root).transform;
            s.ProgressBar_CN = UI("Bar", s.Panel_CN.gameObject).AddComponent<Slider>();
            s.ProgressBar_EN = UI("Bar", s.Panel_EN.gameObject).AddComponent<Slider>();
            s.Loading_CN = UI("Loading", s.Panel_CN.gameObject).AddComponent<SkeletonGraphic>();
            s.Loading_EN = UI("Loading", s.Panel_EN.gameObject).AddComponent<SkeletonGraphic>();
            s.LoadingText_CN = UI("Text", s.Panel_CN.gameObject).AddComponent<Text>();
            s.LoadingText_EN = UI("Text", s.Panel_EN.gameObject).AddComponent<Text>();
            s.HealthText = UI("Health", root).AddComponent<Text>();
            s.CopyRightText = UI("CopyRight", root).AddComponent<Text>();
            foreach (var bar in new[] { s.ProgressBar_CN, s.ProgressBar_EN }) bar.GetComponent<RectTransform>().sizeDelta = new Vector2(600, 20);
            foreach (var icon in new[] { s.Loading_CN, s.Loading_EN }) icon.rectTransform.anchoredPosition = new Vector2(100, 5);
            EngineHost.Frames(2);
            return s;
        }

        static GameObject UI(string name, GameObject parent)
        {
            var go = new GameObject(name, typeof(RectTransform));
            go.transform.SetParent(parent.transform);
            return go;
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
            Assert.Equal(new Vector2(700, 5), s.Loading_EN.rectTransform.anchoredPosition);
            Assert.Empty(EngineHost.Errors);
        }
    }
}
