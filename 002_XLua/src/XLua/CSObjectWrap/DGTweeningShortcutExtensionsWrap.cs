#if USE_UNI_LUA
using LuaAPI = UniLua.Lua;
using RealStatePtr = UniLua.ILuaState;
using LuaCSFunction = UniLua.CSharpFunctionDelegate;
#else
using LuaAPI = XLua.LuaDLL.Lua;
using RealStatePtr = System.IntPtr;
using LuaCSFunction = XLua.LuaDLL.lua_CSFunction;
#endif

namespace XLua.CSObjectWrap
{
    using System;
    
    
    public class DGTweeningShortcutExtensionsWrap
    {
        private static LuaCSFunction cachedFunction = null;
        
        public DGTweeningShortcutExtensionsWrap()
        {
        }
        
        public static void __Register(RealStatePtr L)
        {
            ObjectTranslator __Translator = ObjectTranslatorPool.Instance.Find(L);
            System.Type __type = typeof(DG.Tweening.ShortcutExtensions);
            Utils.BeginObjectRegister(__type, L, __Translator, 0, 0, 0, 0, -1);
            Utils.EndObjectRegister(__type, L, __Translator, null, null, null, null, null);
            Utils.BeginClassRegister(__type, L, __CreateInstance, 1, 0, 0);
            Utils.EndClassRegister(__type, L, __Translator);
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int __CreateInstance(RealStatePtr L)
        {
            return LuaAPI.luaL_error(L, "DG.Tweening.ShortcutExtensions does not have a constructor!");
        }
    }
}
