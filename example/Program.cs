// The start: does Unity's part for the launch scene. It builds the launch scene's objects, adds
// GameLaunchEx (and FacebookEventHelper) as the scene would, steps a few frames and prints what
// the launch did. Usage: dotnet run --project example [CHANNEL] [DEVICE_LANGUAGE]
using System;
using System.Linq;
using UnityEngine;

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
        foreach (var e in EngineHost.Errors) Console.WriteLine("error: " + e);
        return EngineHost.Errors.Count == 0 ? 0 : 1;
    }

    static GameObject Find(GameObject root, string name) => WJUtils.FindGameObjectByNameInAllChildren(root, name);
}
