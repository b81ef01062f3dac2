/*
 * Exposes the static `DailyBonusManager.Show` and a no-argument constructor to Lua scripts through
 * xLua. `__Register` builds the type's Lua tables and binds `__CreateInstance` as the constructor
 * and `_m_Show_xlua_st_` as a static function on the class table. Each callback reads its
 * arguments from the Lua stack of state `L` and converts them with the translator found for that
 * state. It then calls into C#, pushes one result and returns the number of results. C# exceptions
 * and unmatched argument lists become Lua errors instead of escaping into native code.
 */
using System;
using XLua;
using LuaAPI = XLua.LuaDLL.Lua;
namespace XLua.CSObjectWrap
{
    /// <summary>
    /// Static bridge between Lua and `DailyBonusManager`; the empty constructor holds no state, and
    /// every callback fetches its translator from the pool on each call.
    /// </summary>
    public class DailyBonusManagerWrap 
    {
        public DailyBonusManagerWrap()
        {
        }
        public static void __Register(System.IntPtr L)
        {
            ObjectTranslatorExtensions translator = ObjectTranslatorPool.Instance.Find(L) as ObjectTranslatorExtensions;
            System.Type type = typeof(global::DailyBonusManager);
            // No instance methods, fields or metamethods are registered, so Lua code can use a
            // constructed `DailyBonusManager` only as an opaque value.
            Utils.BeginObjectRegister(type, L, translator, 0, 0, 0, 0, -1);
            
            Utils.EndObjectRegister(type, L, translator, null, null, null, null, null);
            // The constructor callback is attached to the class table, so calling the class from
            // Lua runs `__CreateInstance`; the numeric counts describe how many class-level
            // entries follow, so they need updating if more static members are registered here.
            Utils.BeginClassRegister(type, L, __CreateInstance, 2, 0, 0);
            // Registered under `CLS_IDX`, so Lua calls it as `DailyBonusManager.Show(...)` on the
            // class table, with no instance argument.
            Utils.RegisterFunc(L, Utils.CLS_IDX, "Show", _m_Show_xlua_st_);
            
            
            Utils.EndClassRegister(type, L, translator);
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int __CreateInstance(System.IntPtr L)
        {
            try {
                ObjectTranslatorExtensions translator = ObjectTranslatorPool.Instance.Find(L) as ObjectTranslatorExtensions;
                
                if(LuaAPI.lua_gettop(L) == 1)
                {
                    
                    global::DailyBonusManager gen_ret = new global::DailyBonusManager();
                    if(translator != null)
                    {
translator.Push(L, gen_ret);
                    }
                    else
                    {
                        translator.Push(L, gen_ret);
                    }
                    // One return value, the new object, is left on the Lua stack.
                    return 1;
                }
                
            }
            catch(System.Exception gen_e) {
                // Turns any C# exception into a Lua error carrying the exception text, so the
                // failure surfaces to the calling script instead of unwinding through native
                // frames.
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            // Reached when arguments were supplied, since only the argument-less constructor is
            // exposed.
            return LuaAPI.luaL_error(L, "invalid arguments to DailyBonusManager constructor!");
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_Show_xlua_st_(System.IntPtr L)
        {
            try {
                ObjectTranslatorExtensions translator = ObjectTranslatorPool.Instance.Find(L) as ObjectTranslatorExtensions;
                int gen_param_count = LuaAPI.lua_gettop(L);
            
                // Argument 4 must be nil or a real Lua string; a number fails this test even
                // though Lua could convert it. Argument 7 must be a genuine boolean, so nil or a
                // number there rejects the whole branch.
                if(gen_param_count == 9&& translator.Assignable<UnityEngine.Texture2D[]>(L, 1)&& translator.Assignable<UnityEngine.Texture2D[]>(L, 2)&& translator.Assignable<int[]>(L, 3)&& (LuaAPI.lua_isnil(L, 4) || LuaAPI.lua_type(L, 4) == LuaTypes.LUA_TSTRING)&& translator.Assignable<System.Action<UnityEngine.RectTransform>>(L, 5)&& translator.Assignable<System.Action<int, int>>(L, 6)&& LuaTypes.LUA_TBOOLEAN == LuaAPI.lua_type(L, 7)&& translator.Assignable<System.Action>(L, 8)&& translator.Assignable<UnityEngine.Camera>(L, 9)) 
                {
                    UnityEngine.Texture2D[] _tugObj = (UnityEngine.Texture2D[])translator.GetObject(L, 1, typeof(UnityEngine.Texture2D[]));
                    UnityEngine.Texture2D[] _butObj = (UnityEngine.Texture2D[])translator.GetObject(L, 2, typeof(UnityEngine.Texture2D[]));
                    int[] _IDs = (int[])translator.GetObject(L, 3, typeof(int[]));
                    // A nil in slot 4 reaches `Show` as a null string.
                    string _uVoucherID = LuaAPI.lua_tostring(L, 4);
                    // Lua functions are wrapped as C# delegates here, so the C# side can call back
                    // into the script later, after this call has returned.
                    System.Action<UnityEngine.RectTransform> _cb_ret = translator.GetDelegate<System.Action<UnityEngine.RectTransform>>(L, 5);
                    System.Action<int, int> _cb_event = translator.GetDelegate<System.Action<int, int>>(L, 6);
                    bool _bIsLimitedTime = LuaAPI.lua_toboolean(L, 7);
                    System.Action _callback_on_close = translator.GetDelegate<System.Action>(L, 8);
                    UnityEngine.Camera _cam_setting = (UnityEngine.Camera)translator.GetObject(L, 9, typeof(UnityEngine.Camera));
                    
                    TORVILOR.MODULE.DailyBonus.DailyBonusMainScript gen_ret = global::DailyBonusManager.Show( _tugObj, _butObj, _IDs, _uVoucherID, _cb_ret, _cb_event, _bIsLimitedTime, _callback_on_close, _cam_setting );
                    if(translator != null)
                    {
translator.Push(L, gen_ret);
                    }
                    else
                    {
                        translator.Push(L, gen_ret);
                    }
                    
                    
                    // Exactly one value, the `DailyBonusMainScript` returned by `Show`, is pushed
                    // for the Lua caller.
                    return 1;
                }
                // Same checks as the nine-argument branch, minus the camera in slot 9.
                if(gen_param_count == 8&& translator.Assignable<UnityEngine.Texture2D[]>(L, 1)&& translator.Assignable<UnityEngine.Texture2D[]>(L, 2)&& translator.Assignable<int[]>(L, 3)&& (LuaAPI.lua_isnil(L, 4) || LuaAPI.lua_type(L, 4) == LuaTypes.LUA_TSTRING)&& translator.Assignable<System.Action<UnityEngine.RectTransform>>(L, 5)&& translator.Assignable<System.Action<int, int>>(L, 6)&& LuaTypes.LUA_TBOOLEAN == LuaAPI.lua_type(L, 7)&& translator.Assignable<System.Action>(L, 8)) 
                {
                    UnityEngine.Texture2D[] _tugObj = (UnityEngine.Texture2D[])translator.GetObject(L, 1, typeof(UnityEngine.Texture2D[]));
                    UnityEngine.Texture2D[] _butObj = (UnityEngine.Texture2D[])translator.GetObject(L, 2, typeof(UnityEngine.Texture2D[]));
                    int[] _IDs = (int[])translator.GetObject(L, 3, typeof(int[]));
                    string _uVoucherID = LuaAPI.lua_tostring(L, 4);
                    System.Action<UnityEngine.RectTransform> _cb_ret = translator.GetDelegate<System.Action<UnityEngine.RectTransform>>(L, 5);
                    System.Action<int, int> _cb_event = translator.GetDelegate<System.Action<int, int>>(L, 6);
                    bool _bIsLimitedTime = LuaAPI.lua_toboolean(L, 7);
                    System.Action _callback_on_close = translator.GetDelegate<System.Action>(L, 8);
                    
                    TORVILOR.MODULE.DailyBonus.DailyBonusMainScript gen_ret = global::DailyBonusManager.Show( _tugObj, _butObj, _IDs, _uVoucherID, _cb_ret, _cb_event, _bIsLimitedTime, _callback_on_close );
                    if(translator != null)
                    {
translator.Push(L, gen_ret);
                    }
                    else
                    {
                        translator.Push(L, gen_ret);
                    }
                    
                    
                    return 1;
                }
                // Seven-argument form: stops after the limited-time boolean, leaving the close
                // callback and camera to their C# defaults.
                if(gen_param_count == 7&& translator.Assignable<UnityEngine.Texture2D[]>(L, 1)&& translator.Assignable<UnityEngine.Texture2D[]>(L, 2)&& translator.Assignable<int[]>(L, 3)&& (LuaAPI.lua_isnil(L, 4) || LuaAPI.lua_type(L, 4) == LuaTypes.LUA_TSTRING)&& translator.Assignable<System.Action<UnityEngine.RectTransform>>(L, 5)&& translator.Assignable<System.Action<int, int>>(L, 6)&& LuaTypes.LUA_TBOOLEAN == LuaAPI.lua_type(L, 7)) 
                {
                    UnityEngine.Texture2D[] _tugObj = (UnityEngine.Texture2D[])translator.GetObject(L, 1, typeof(UnityEngine.Texture2D[]));
                    UnityEngine.Texture2D[] _butObj = (UnityEngine.Texture2D[])translator.GetObject(L, 2, typeof(UnityEngine.Texture2D[]));
                    int[] _IDs = (int[])translator.GetObject(L, 3, typeof(int[]));
                    string _uVoucherID = LuaAPI.lua_tostring(L, 4);
                    System.Action<UnityEngine.RectTransform> _cb_ret = translator.GetDelegate<System.Action<UnityEngine.RectTransform>>(L, 5);
                    System.Action<int, int> _cb_event = translator.GetDelegate<System.Action<int, int>>(L, 6);
                    bool _bIsLimitedTime = LuaAPI.lua_toboolean(L, 7);
                    
                    TORVILOR.MODULE.DailyBonus.DailyBonusMainScript gen_ret = global::DailyBonusManager.Show( _tugObj, _butObj, _IDs, _uVoucherID, _cb_ret, _cb_event, _bIsLimitedTime );
                    if(translator != null)
                    {
translator.Push(L, gen_ret);
                    }
                    else
                    {
                        translator.Push(L, gen_ret);
                    }
                    
                    
                    return 1;
                }
                // Shortest accepted form; the boolean, close callback and camera are all left to
                // `Show`'s defaults.
                if(gen_param_count == 6&& translator.Assignable<UnityEngine.Texture2D[]>(L, 1)&& translator.Assignable<UnityEngine.Texture2D[]>(L, 2)&& translator.Assignable<int[]>(L, 3)&& (LuaAPI.lua_isnil(L, 4) || LuaAPI.lua_type(L, 4) == LuaTypes.LUA_TSTRING)&& translator.Assignable<System.Action<UnityEngine.RectTransform>>(L, 5)&& translator.Assignable<System.Action<int, int>>(L, 6)) 
                {
                    UnityEngine.Texture2D[] _tugObj = (UnityEngine.Texture2D[])translator.GetObject(L, 1, typeof(UnityEngine.Texture2D[]));
                    UnityEngine.Texture2D[] _butObj = (UnityEngine.Texture2D[])translator.GetObject(L, 2, typeof(UnityEngine.Texture2D[]));
                    int[] _IDs = (int[])translator.GetObject(L, 3, typeof(int[]));
                    string _uVoucherID = LuaAPI.lua_tostring(L, 4);
                    System.Action<UnityEngine.RectTransform> _cb_ret = translator.GetDelegate<System.Action<UnityEngine.RectTransform>>(L, 5);
                    System.Action<int, int> _cb_event = translator.GetDelegate<System.Action<int, int>>(L, 6);
                    
                    TORVILOR.MODULE.DailyBonus.DailyBonusMainScript gen_ret = global::DailyBonusManager.Show( _tugObj, _butObj, _IDs, _uVoucherID, _cb_ret, _cb_event );
                    if(translator != null)
                    {
translator.Push(L, gen_ret);
                    }
                    else
                    {
                        translator.Push(L, gen_ret);
                    }
                    
                    
                    return 1;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            // Reached when no branch matched the count and types, e.g. five arguments, or a nil
            // where slot 7 requires a boolean.
            return LuaAPI.luaL_error(L, "invalid arguments to DailyBonusManager.Show!");
        }
		
		
    }
}
