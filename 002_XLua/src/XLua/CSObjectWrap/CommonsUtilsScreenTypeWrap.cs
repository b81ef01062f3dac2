/*
 * Exposes the ScreenType enum to Lua. __Register builds the Lua class table holding the three
 * named values and a __CastFrom converter. __CastFrom turns a Lua number or name string into a
 * ScreenType and pushes it back to Lua. Both methods look up the state's translator through
 * ObjectTranslatorPool, so __Register must run on a state before Lua code can call __CastFrom
 * there.
 */
namespace XLua.CSObjectWrap
{
    using Commons.Utils;
    using System;
    using XLua;
    using LuaCSFunction = XLua.LuaDLL.lua_CSFunction;
    using RealStatePtr = System.IntPtr;

    public class CommonsUtilsScreenTypeWrap
    {
        private static LuaCSFunction cachedFunction;
        public CommonsUtilsScreenTypeWrap()
        {
        }
        public static void __Register(RealStatePtr L)
        {
            ObjectTranslatorExtensions translator = ObjectTranslatorPool.Instance.Find(L) as ObjectTranslatorExtensions;
            // Zero instance methods, getters and setters are registered, so enum values carry no
            // members on the object side.
            Utils.BeginObjectRegister(typeof(ScreenType), L, translator, 0, 0, 0, 0, -1);
            Utils.EndObjectRegister(typeof(ScreenType), L, translator, null, null, null, null, null);
            // The class field count of 4 covers the three enum values plus __CastFrom.
            Utils.BeginClassRegister(typeof(ScreenType), L, null, 4, 0, 0);
            Utils.RegisterObject(L, translator, -4, "Pad", ScreenType.Pad);
            Utils.RegisterObject(L, translator, -4, "NormalPhone", ScreenType.NormalPhone);
            Utils.RegisterObject(L, translator, -4, "NotchPhone", ScreenType.NotchPhone);
            Utils.RegisterFunc(L, -4, "__CastFrom", __CastFrom);
            Utils.EndClassRegister(typeof(ScreenType), L, translator);
        }
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int __CastFrom(System.IntPtr L)
        {
            ObjectTranslatorExtensions translator = ObjectTranslatorPool.Instance.Find(L) as ObjectTranslatorExtensions;
            LuaTypes lua_type = XLua.LuaDLL.Lua.lua_type(L, 1);
            // A number is cast straight to ScreenType without checking that it names a member, so
            // 5 yields ScreenType 5 even if no member has that value.
            if (lua_type == LuaTypes.LUA_TNUMBER)
            {
                translator.PushCommonsUtilsScreenType(L, (ScreenType)XLua.LuaDLL.Lua.xlua_tointeger(L, 1));
            }
            else
            {
                if (lua_type != LuaTypes.LUA_TSTRING)
                {
                    return XLua.LuaDLL.Lua.luaL_error(L, "invalid lua type for Commons.Utils.ScreenType! Expect number or string, got + " + lua_type);
                }
                // A string must match one of the three member names, tested in order; any other
                // string raises a Lua error.
                if (XLua.LuaDLL.Lua.xlua_is_eq_str(L, 1, "Pad"))
                {
                    translator.PushCommonsUtilsScreenType(L, ScreenType.Pad);
                }
                else if (XLua.LuaDLL.Lua.xlua_is_eq_str(L, 1, "NormalPhone"))
                {
                    translator.PushCommonsUtilsScreenType(L, ScreenType.NormalPhone);
                }
                else
                {
                    if (!XLua.LuaDLL.Lua.xlua_is_eq_str(L, 1, "NotchPhone"))
                    {
                        return XLua.LuaDLL.Lua.luaL_error(L, "invalid string for Commons.Utils.ScreenType!");
                    }
                    translator.PushCommonsUtilsScreenType(L, ScreenType.NotchPhone);
                }
            }
            // One result, the pushed enum value, is left on the Lua stack.
            return 1;
        }
    }
}
