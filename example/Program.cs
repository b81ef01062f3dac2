// The start: does Unity's part for the launch scene. It builds the launch scene's objects, adds
// GameLaunchEx (and FacebookEventHelper) as the scene would, steps a few frames and prints what
// the launch did. Usage: dotnet run --project example [CHANNEL] [DEVICE_LANGUAGE]
using System;
using System.Linq;
using UnityEngine;
using XLua;
using XLua.CSObjectWrap;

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
        RunLua();
        foreach (var e in EngineHost.Errors) Console.WriteLine("error: " + e);
        return EngineHost.Errors.Count == 0 ? 0 : 1;
    }

    // The Lua bridge: the extended translator as XLuaEnvStarter installs it (the starter itself
    // compiles once the types of the remaining wrappers exist), a LuaEnv with the wrappers this
    // script uses, and a short script standing in for the game's Lua scripts.
    static void RunLua()
    {
        LuaEnv.CreateObjectTranslatorDelegate = (env, ptr) => new ObjectTranslatorExtensions(env, ptr);
        using (var lua = new LuaEnv())
        {
            var translator = (ObjectTranslatorExtensions)lua.translator;
            translator.DelayWrapLoader(typeof(Texture2DIO), Texture2DIOWrap.__Register);
            translator.DelayWrapLoader(typeof(Commons.Utils.ScreenType), CommonsUtilsScreenTypeWrap.__Register);
            lua.Global.Set("photo", new Texture2D(64, 48));
            var r = lua.DoString(@"local zoomed = CS.Texture2DIO.ZoomTexture2D(photo, 0.5)
                return zoomed.width, zoomed.height, CS.Commons.Utils.ScreenType.__CastFrom('NotchPhone')");
            Console.WriteLine($"Lua: Texture2DIO.ZoomTexture2D(64x48 photo, 0.5) gave {r[0]}x{r[1]}; ScreenType.__CastFrom('NotchPhone') gave {r[2]}");
        }
    }

    static GameObject Find(GameObject root, string name) => WJUtils.FindGameObjectByNameInAllChildren(root, name);
}
