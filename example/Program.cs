// The start: does Unity's part for the launch scene. It builds the launch scene's objects, adds
// GameLaunchEx (and FacebookEventHelper) as the scene would, steps a few frames and prints what
// the launch did. Usage: dotnet run --project example [CHANNEL] [DEVICE_LANGUAGE]
using System;
using System.Linq;
using UnityEngine;
using XLua;

static class Program
{
    static readonly string[] Children =
    {
        "Lable", "Lable_zh", "logo", "logo_zh", "bg", "bg_zh", "launchloading", "launchloading_zh",
        "Libiigame", "Libiigame_zh", "launchwait", "launchwait_zh", "logo_word", "launchtip"
    };

    static int Main(string[] args)
    {
        string channel = args.Length > 0 ? args[0] : "GOOGLE_PLAY";
        var language = args.Length > 1 ? Enum.Parse<SystemLanguage>(args[1], true) : SystemLanguage.English;

        EngineHost.Reset();
        EngineHost.SetLanguage(language);
        WJNative.Channel = channel;
        Console.WriteLine($"channel {channel}, device language {language}");

        // The launch scene: a root with the branding children, GameLaunchEx and FacebookEventHelper.
        var scene = new GameObject("LaunchScene");
        var canvas = new GameObject("Canvas");
        canvas.transform.SetParent(scene.transform);
        foreach (var name in Children)
            new GameObject(name).transform.SetParent(canvas.transform);
        scene.AddComponent<GameLaunchEx>();
        scene.AddComponent<FacebookEventHelper>();
        EngineHost.Frames(3);

        Console.WriteLine("active:   " + string.Join(" ", Children.Where(n => Find(scene, n).activeSelf)));
        Console.WriteLine("inactive: " + string.Join(" ", Children.Where(n => !Find(scene, n).activeSelf)));
        Console.WriteLine($"MagicTavern: app {MagicTavern.AppId}, events [{string.Join(", ", MagicTavern.Events)}]");
        Console.WriteLine($"AppsFlyer: app {AppsFlyer.AppId}, started {AppsFlyer.Started}");
        Console.WriteLine($"Facebook: initialized {Facebook.Unity.FB.IsInitialized}, activations {Facebook.Unity.FB.Activations}");
        Console.WriteLine($"native Android version: {WJNative.AndroidNativeVersion}");
        WJUtils.Native_Callback("0#$#moregame#$#146");
        Console.WriteLine($"after a more-games click, MagicTavern events [{string.Join(", ", MagicTavern.Events)}]");
        Console.WriteLine("preferences: " + string.Join(", ", PlayerPrefs.All.Select(kv => $"{kv.Key}={kv.Value}")));
        // The launch screen in the same scene: the panel of the branding, then progress to full.
        var settings = ScriptableObject.CreateInstance<TORVILOR.SettingAsset>();
        settings.showHealthNotice = settings.showTorvilorGameCode = true;
        settings.copyRight = "(c) the game's publisher";
        EngineHost.RegisterResource("SettingAsset", settings);
        var launch = LaunchScreen(canvas);
        EngineHost.Frames(2);
        var panel = launch.Panel_CN.gameObject.activeSelf ? launch.Panel_CN : launch.Panel_EN;
        Console.WriteLine($"launch screen: {panel.name}, health notice {launch.HealthText.gameObject.activeSelf}, " +
                          $"copyright '{launch.CopyRightText.text}', label '{panel.GetComponentInChildren<UnityEngine.UI.Text>().text}'");
        var bar = panel.GetComponentInChildren<UnityEngine.UI.Slider>();
        var icon = panel.GetComponentInChildren<Spine.Unity.SkeletonGraphic>().rectTransform;
        foreach (var p in new[] { 0.25f, 0.5f, 0.75f, 1f })
        {
            launch.ProgressTo(p);
            EngineHost.Step(0.4f);
            Console.WriteLine($"progress {p}: bar {bar.value}, loading icon at x {icon.anchoredPosition.x}");
        }
        RunLua();
        foreach (var e in EngineHost.Errors) Console.WriteLine("error: " + e);
        return EngineHost.Errors.Count == 0 ? 0 : 1;
    }

    // The Lua bridge as the scene starts it: XLuaEnvStarter installs the extended translator and
    // removes itself; the LuaEnv made after it registers the generated wrappers. A short script
    // stands in for the game's Lua scripts.
    static void RunLua()
    {
        new GameObject("XLuaEnvStarter").AddComponent<XLuaEnvStarter>();
        EngineHost.Frame();
        using (var lua = new LuaEnv())
        {
            lua.Global.Set("photo", new Texture2D(64, 48));
            var r = lua.DoString(@"local zoomed = CS.Texture2DIO.ZoomTexture2D(photo, 0.5)
                return zoomed.width, zoomed.height, CS.Commons.Utils.ScreenType.__CastFrom('NotchPhone')");
            Console.WriteLine($"Lua: Texture2DIO.ZoomTexture2D(64x48 photo, 0.5) gave {r[0]}x{r[1]}; ScreenType.__CastFrom('NotchPhone') gave {r[2]}");
        }
    }

    /// <summary>The launch screen's objects: a Chinese and an other panel, each with a 600-wide bar, loading icon and label.</summary>
    static LaunchSceneScript LaunchScreen(GameObject canvas)
    {
        var s = canvas.AddComponent<LaunchSceneScript>();
        GameObject UI(string name, GameObject parent)
        {
            var go = new GameObject(name, typeof(RectTransform));
            go.transform.SetParent(parent.transform);
            return go;
        }
        s.Panel_CN = (RectTransform)UI("Panel_CN", canvas).transform;
        s.Panel_EN = (RectTransform)UI("Panel_EN", canvas).transform;
        foreach (var panel in new[] { s.Panel_CN, s.Panel_EN })
        {
            var bar = UI("ProgressBar", panel.gameObject).AddComponent<UnityEngine.UI.Slider>();
            ((RectTransform)bar.transform).sizeDelta = new Vector2(600, 20);
            var icon = UI("Loading", panel.gameObject).AddComponent<Spine.Unity.SkeletonGraphic>();
            icon.rectTransform.anchoredPosition = new Vector2(-300, 0);
            var label = UI("LoadingText", panel.gameObject).AddComponent<UnityEngine.UI.Text>();
            if (panel == s.Panel_CN) { s.ProgressBar_CN = bar; s.Loading_CN = icon; s.LoadingText_CN = label; }
            else { s.ProgressBar_EN = bar; s.Loading_EN = icon; s.LoadingText_EN = label; }
        }
        s.HealthText = UI("HealthText", canvas).AddComponent<UnityEngine.UI.Text>();
        s.CopyRightText = UI("CopyRightText", canvas).AddComponent<UnityEngine.UI.Text>();
        return s;
    }

    static GameObject Find(GameObject root, string name) => WJUtils.FindGameObjectByNameInAllChildren(root, name);
}
