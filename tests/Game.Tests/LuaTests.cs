using System;
using System.Collections;
using Commons.Utils;
using UnityEngine;
using XLua;
using XLua.CSObjectWrap;
using Xunit;

namespace Game.Tests
{
    public class LuaTests : EngineTest
    {
        LuaEnv env;

        /// <summary>A Lua state as the game makes it once XLuaEnvStarter has run.</summary>
        LuaEnv NewEnv()
        {
            LuaEnv.CreateObjectTranslatorDelegate = (e, L) => new ObjectTranslatorExtensions(e, L);
            env = new LuaEnv();
            var translator = (ObjectTranslatorExtensions)env.translator;
            translator.DelayWrapLoader(typeof(ScreenType), CommonsUtilsScreenTypeWrap.__Register);
            translator.AddInterfaceBridgeCreator(typeof(IEnumerator), SystemCollectionsIEnumeratorBridge.__Create);
            return env;
        }

        public override void Dispose()
        {
            env?.Dispose();
            LuaEnv.CreateObjectTranslatorDelegate = null;
            base.Dispose();
        }

        [Fact]
        public void EnumWrapperTurnsNameAndNumberIntoValue()
        {
            var r = NewEnv().DoString(@"local T = CS.Commons.Utils.ScreenType
                return T.__CastFrom('NotchPhone'), T.__CastFrom(1), T.Pad == T.__CastFrom('Pad')");
            Assert.Equal(ScreenType.NotchPhone, r[0]);
            Assert.Equal(ScreenType.NormalPhone, r[1]);
            Assert.Equal(true, r[2]);
        }

        [Fact]
        public void WrongArgumentRaisesLuaError()
        {
            var r = NewEnv().DoString(@"local T = CS.Commons.Utils.ScreenType
                local ok1, e1 = pcall(T.__CastFrom, {})
                local ok2, e2 = pcall(T.__CastFrom, 'Tablet')
                return ok1, e1, ok2, e2");
            Assert.Equal(false, r[0]);
            Assert.Contains("invalid lua type", (string)r[1]);
            Assert.Equal(false, r[2]);
            Assert.Contains("invalid string", (string)r[3]);
            var e = Assert.Throws<LuaException>(() => env.DoString("CS.Commons.Utils.ScreenType.__CastFrom(true)"));
            Assert.Contains("invalid lua type", e.Message);
        }

        [Fact]
        public void LuaFunctionIsCalledAsAction()
        {
            NewEnv().DoString("got = nil; function f(n) got = n * 2 end");
            var action = env.Global.Get<Action<int>>("f");
            action(21);
            Assert.Equal(42, env.DoString("return got")[0]);
        }

        [Fact]
        public void LuaTableDrivesCoroutine()
        {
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

    public class XLuaCoroutineHost : MonoBehaviour { }
}
