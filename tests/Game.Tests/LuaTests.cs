/*
 * Tests the xLua bridge. StartLua lets the scene's XLuaEnvStarter run one frame and then makes a
 * LuaEnv, and NewEnv keeps that env in a field so Dispose frees it. Tests put C# objects in Lua
 * globals, run Lua with DoString and compare the returned values or the C# side effects. They
 * cover generated wrappers for static calls, extension methods, fields, delegates, enums, arrays,
 * error messages and a Lua table used as an IEnumerator.
 */
using System;
using System.Collections;
using Commons.Utils;
using TORVILOR.MODULE.DailyBonus;
using UnityEngine;
using XLua;
using Xunit;

namespace Game.Tests
{
    public class LuaTests : EngineTest
    {
        LuaEnv env;

        /// <summary>The host's part: the scene's XLuaEnvStarter runs a frame, then the game makes its LuaEnv.</summary>
        internal static LuaEnv StartLua()
        {
            new GameObject("XLuaEnvStarter").AddComponent<XLuaEnvStarter>();
            EngineHost.Frame();
            return new LuaEnv();
        }

        LuaEnv NewEnv() => env = StartLua();

        public override void Dispose()
        {
            // The Lua env is disposed before the base teardown, and the null check covers tests
            // that never made one.
            env?.Dispose();
            base.Dispose();
        }

        [Fact]
        public void XLuaEnvStarterInstallsTheBridgeAndRemovesItself()
        {
            var starter = new GameObject("XLuaEnvStarter").AddComponent<XLuaEnvStarter>();
            EngineHost.Frame();
            // Unity's overloaded == reports a destroyed component as null, so this shows the
            // starter destroyed itself within the frame.
            Assert.True(starter == null);
            env = new LuaEnv();
            Assert.IsType<ObjectTranslatorExtensions>(env.translator);
        }

        [Fact]
        public void LuaZoomsTextureHandedInFromCSharp()
        {
            NewEnv().Global.Set("tex", new Texture2D(8, 4));
            // An 8x4 texture zoomed by 0.5 gives 4x2, and z ~= tex shows that a new texture came
            // back rather than the input.
            var r = env.DoString("local z = CS.Texture2DIO.ZoomTexture2D(tex, 0.5) return z.width, z.height, z ~= tex");
            Assert.Equal(new object[] { 4, 2, true }, r);
        }

        [Fact]
        public void LuaCallsExtensionMethodOnTexture()
        {
            var tex = new Texture2D(2, 1);
            // Pixel 0 is opaque red and pixel 1 is fully transparent. After the fix, pixel 1 must
            // hold red with its alpha still 0.
            tex.SetPixels(new[] { new Color(1, 0, 0, 1), new Color(0, 0, 0, 0) });
            NewEnv().Global.Set("tex", tex);
            var fixedTex = (Texture2D)env.DoString("return tex:FixTransparency()")[0];
            Assert.Equal(new Color(1, 0, 0, 0), fixedTex.GetPixel(1, 0));
        }

        [Fact]
        public void LuaReadsAndSetsRatePromptFields()
        {
            var rate = new GameObject("rate").AddComponent<FiveStarRateScript>();
            rate.url = "https://store.example/app";
            NewEnv().Global.Set("rate", rate);
            // Lua reads the old url, writes a new one and assigns a Lua function to the C#
            // OnFinishRate delegate. Calling that delegate from C# sets the Lua global finished.
            var r = env.DoString("local old = rate.url rate.url = 'https://store.example/other' rate.OnFinishRate = function() finished = true end return old");
            Assert.Equal("https://store.example/app", r[0]);
            Assert.Equal("https://store.example/other", rate.url);
            rate.OnFinishRate();
            Assert.Equal(true, env.DoString("return finished")[0]);
        }

        [Fact]
        public void LuaOpensDailyBonusThroughManagerShow()
        {
            DailyBonusTests.RegisterPanel();
            NewEnv().Global.Set("icon", new Texture2D(60, 30));
            // Five icons are passed. The last argument is a Lua function that records the day and
            // kind it is called with in the global claimed.
            var r = env.DoString(@"local icons = {icon, icon, icon, icon, icon}
                return CS.DailyBonusManager.Show(icons, nil, nil, 'UI', nil, function(day, kind) claimed = 'day ' .. day .. ' kind ' .. kind end)");
            var panel = Assert.IsType<DailyBonusMainScript>(r[0]);
            // Three seconds let the panel open before the first day's item is tapped, and that tap
            // must report day 0, kind 0.
            EngineHost.Step(3f);
            Tap(panel.days[0].item);
            Assert.Equal("day 0 kind 0", env.DoString("return claimed")[0]);
            Assert.Empty(EngineHost.Errors);
        }

        [Fact]
        public void LuaOpensSettingsThroughGameSettingManagerOwnWrapper()
        {
            SettingsTests.RegisterPanel("settingpanel_home1_store0_show0_rate0_follow0_l");
            // A Canvas is present in the scene before the settings panel is shown.
            new GameObject("Canvas", typeof(Canvas));
            // The sixth argument is the callback that tapping the home button must run, which here
            // sets the Lua global home.
            var r = NewEnv().DoString("return CS.GameSettingManager.Show(true, 'p', 't', 'f', nil, function() home = true end, nil, false)");
            var panel = Assert.IsType<GameSettingPanelScript>(r[0]);
            EngineHost.Step(0.5f);
            Tap(panel.homeBtn);
            Assert.Equal(true, env.DoString("return home")[0]);
            Assert.Empty(EngineHost.Errors);
        }

        [Fact]
        public void SafeAreaWrapperTellsNotchAndKeepsSim()
        {
            // A safe area 80 pixels shorter than the screen must make IsNotchScreen report true.
            Screen.safeArea = new Rect(0, 0, Screen.width, Screen.height - 80);
            var r = NewEnv().DoString(@"local SafeArea = CS.Crystal.SafeArea
                local area = SafeArea() area.Sim = SafeArea.SimDevice.iPhoneX
                return SafeArea.IsNotchScreen(), area.Sim");
            Assert.Equal(new object[] { true, Crystal.SafeArea.SimDevice.iPhoneX }, r);
        }

        [Fact]
        public void EnumWrapperTurnsNameAndNumberIntoValue()
        {
            // __CastFrom is the generated wrapper's (a reflection wrap has none): the register ran.
            var r = NewEnv().DoString(@"local T = CS.Commons.Utils.ScreenType
                return T.__CastFrom('NotchPhone'), T.__CastFrom(1), T.Pad == T.__CastFrom('Pad'), pcall(T.__CastFrom, 'Tablet')");
            // A name and a number both cast: 1 gives NormalPhone. An unknown name fails inside
            // pcall, giving false and the wrapper's message.
            Assert.Equal(new object[] { ScreenType.NotchPhone, ScreenType.NormalPhone, true, false, "invalid string for Commons.Utils.ScreenType!" }, r);
            var ignore = env.DoString("return CS.SkeletonPainter.TexturePainter.IgnoreReferenceColorType.__CastFrom('IgnoreAll')");
            Assert.Equal(new object[] { SkeletonPainter.TexturePainter.IgnoreReferenceColorType.IgnoreAll }, ignore);
        }

        [Fact]
        public void WrongArgumentRaisesLuaError()
        {
            // A string passed where a texture is expected matches no overload, so the wrapper
            // raises its invalid-arguments error.
            var r = NewEnv().DoString("return pcall(CS.Texture2DIO.ZoomTexture2D, 'tex', 2)");
            Assert.Equal(new object[] { false, "invalid arguments to Texture2DIO.ZoomTexture2D!" }, r);
        }

        [Fact]
        public void LuaFunctionIsCalledAsAction()
        {
            NewEnv().DoString("got = nil; function f(n) got = n * 2 end");
            var action = env.Global.Get<Action<int>>("f");
            // The Action's target must be a DelegateBridgeExtensions, so the call goes through
            // that bridge.
            Assert.IsType<DelegateBridgeExtensions>(action.Target);
            action(21);
            Assert.Equal(42, env.DoString("return got")[0]);
        }

        [Fact]
        public void Vector2ArrayElementIsReadAndWrittenFromLua()
        {
            var points = new[] { new Vector2(1, 2), new Vector2(3, 4) };
            NewEnv().Global.Set("points", points);
            // Indexing is zero-based from Lua, so points[1] is the second element. The table {x =
            // 5, y = 6} is converted to a Vector2 when stored, and #points gives the array length,
            // 2.
            var r = env.DoString("local p = points[1] points[0] = {x = 5, y = 6} return p, #points");
            Assert.Equal(new object[] { new Vector2(3, 4), 2 }, r);
            Assert.Equal(new Vector2(5, 6), points[0]);
            // Index 2 is past the end of the two-element array, so the access raises a
            // LuaException.
            Assert.Throws<LuaException>(() => env.DoString("return points[2]"));
        }

        [Fact]
        public void LuaTableDrivesCoroutine()
        {
            // MoveNext returns true for steps 1 and 2 and false on 3, so the coroutine ends after
            // three calls and five frames leave steps at 3.
            NewEnv().DoString(@"steps = 0
                it = { Current = nil }
                function it:MoveNext() steps = steps + 1; return steps < 3 end");
            var host = new GameObject("host").AddComponent<XLuaCoroutineHost>();
            host.StartCoroutine(env.Global.Get<IEnumerator>("it"));
            EngineHost.Frames(5);
            Assert.Equal(3, env.DoString("return steps")[0]);
            Assert.Empty(EngineHost.Errors);
        }
    }

    /// <summary>
    /// An empty MonoBehaviour, used only to run StartCoroutine in the coroutine test.
    /// </summary>
    public class XLuaCoroutineHost : MonoBehaviour { }
}
