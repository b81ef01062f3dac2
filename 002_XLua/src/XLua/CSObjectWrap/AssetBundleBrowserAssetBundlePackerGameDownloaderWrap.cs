/*
 * Exposes GameDownloader to Lua through xLua as an object with eleven readable properties, two of
 * them also writable, and a constructor that takes no arguments. __Register fills the getter and
 * setter tables and installs __CreateInstance; after that, Lua property reads and writes on a
 * GameDownloader arrive at the matching _g_get_ or _s_set_ callback. Each callback finds the
 * ObjectTranslator for the Lua state, takes the C# object from stack slot 1 and either pushes one
 * property value or stores slot 2 into the property. Exceptions become Lua errors that carry the
 * exception text.
 */
using System;
using XLua;
using LuaAPI = XLua.LuaDLL.Lua;
namespace XLua.CSObjectWrap
{
    using Utils = XLua.Utils;
    public class AssetBundleBrowserAssetBundlePackerGameDownloaderWrap
    {
        public static void __Register(System.IntPtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			System.Type type = typeof(AssetBundleBrowser.AssetBundlePacker.GameDownloader);
			// Zero methods, 11 getters and 2 setters, matching the RegisterFunc calls below; the
			// first zero is the metamethod count.
			Utils.BeginObjectRegister(type, L, translator, 0, 0, 11, 2, -1);
			
			Utils.RegisterFunc(L, Utils.GETTER_IDX, "IsDone", _g_get_IsDone);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "IsDownload", _g_get_IsDownload);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "IsFailed", _g_get_IsFailed);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "ErrorCode", _g_get_ErrorCode);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "CurrentState", _g_get_CurrentState);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "CurrentStateCompleteValue", _g_get_CurrentStateCompleteValue);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "CurrentStateTotalValue", _g_get_CurrentStateTotalValue);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "CurrentStateProgress", _g_get_CurrentStateProgress);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "CurrentProgress", _g_get_CurrentProgress);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "GamePackName", _g_get_GamePackName);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "TotalSize", _g_get_TotalSize);
            
			// Only GamePackName and TotalSize get setters, so the other nine properties can be
			// read but not assigned from Lua.
			Utils.RegisterFunc(L, Utils.SETTER_IDX, "GamePackName", _s_set_GamePackName);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "TotalSize", _s_set_TotalSize);
            
			Utils.EndObjectRegister(type, L, translator, null, null, null, null, null);
			
			// Installs __CreateInstance as the handler for calling the class table, which is how
			// Lua constructs a GameDownloader.
			Utils.BeginClassRegister(type, L, __CreateInstance, 1, 0, 0);
			
			Utils.EndClassRegister(type, L, translator);
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int __CreateInstance(System.IntPtr L)
        {
            
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                
                // A bare GameDownloader() call leaves only the class table on the stack, giving
                // top 1; passing any argument, as in GameDownloader(1), gives top 2 and falls
                // through to the error below.
                if (LuaDLL.Lua.lua_gettop(L) == 1)
                {
                    
                    AssetBundleBrowser.AssetBundlePacker.GameDownloader gen_ret = new AssetBundleBrowser.AssetBundlePacker.GameDownloader();
                    translator.Push(L, gen_ret);
                    
                    return 1;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            // Reached when the argument count does not match the only constructor form, the one
            // with no parameters.
            return LuaDLL.Lua.luaL_error(L, "invalid arguments to AssetBundleBrowser.AssetBundlePacker.GameDownloader constructor!");
            
        }
        
        
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_IsDone(System.IntPtr L)
        {
		    try {
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    // Slot 1 holds the object whose property is read; if it is not a GameDownloader
			    // the cast throws and the catch turns that into a Lua error.
			    AssetBundleBrowser.AssetBundlePacker.GameDownloader gen_to_be_invoked = (AssetBundleBrowser.AssetBundlePacker.GameDownloader)translator.FastGetCSObj(L, 1);
			
				// The bool arrives in Lua as a native boolean, not a wrapped C# object.
				LuaAPI.lua_pushboolean(L, gen_to_be_invoked.IsDone);
            
            
            
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            // This return follows the catch, so it runs only when the push succeeded; the count 1
            // matches the single value left on the stack.
            return 1;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_IsDownload(System.IntPtr L)
        {
		    try {
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    AssetBundleBrowser.AssetBundlePacker.GameDownloader gen_to_be_invoked = (AssetBundleBrowser.AssetBundlePacker.GameDownloader)translator.FastGetCSObj(L, 1);
			
				// Pushed as a Lua boolean, the same way as IsDone.
				LuaAPI.lua_pushboolean(L, gen_to_be_invoked.IsDownload);
            
            
            
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_IsFailed(System.IntPtr L)
        {
		    try {
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    AssetBundleBrowser.AssetBundlePacker.GameDownloader gen_to_be_invoked = (AssetBundleBrowser.AssetBundlePacker.GameDownloader)translator.FastGetCSObj(L, 1);
			
				// Pushed as a Lua boolean; the count of 1 is returned after the catch.
				LuaAPI.lua_pushboolean(L, gen_to_be_invoked.IsFailed);
            
            
            
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_ErrorCode(System.IntPtr L)
        {
		    try {
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    AssetBundleBrowser.AssetBundlePacker.GameDownloader gen_to_be_invoked = (AssetBundleBrowser.AssetBundlePacker.GameDownloader)translator.FastGetCSObj(L, 1);
                // Goes through the translator's general Push rather than a primitive push, so Lua
                // receives whatever form the translator uses for ErrorCode's type.
                translator.Push(L, gen_to_be_invoked.ErrorCode);
            
            
            
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_CurrentState(System.IntPtr L)
        {
		    try {
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    AssetBundleBrowser.AssetBundlePacker.GameDownloader gen_to_be_invoked = (AssetBundleBrowser.AssetBundlePacker.GameDownloader)translator.FastGetCSObj(L, 1);
                // Like ErrorCode, pushed through the general Push, so Lua gets the translator's
                // representation of CurrentState's type.
                translator.Push(L, gen_to_be_invoked.CurrentState);
            
            
            
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_CurrentStateCompleteValue(System.IntPtr L)
        {
		    try {
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    AssetBundleBrowser.AssetBundlePacker.GameDownloader gen_to_be_invoked = (AssetBundleBrowser.AssetBundlePacker.GameDownloader)translator.FastGetCSObj(L, 1);
			
				// lua_pushnumber takes a double, so the value reaches Lua as a floating-point
				// number whatever its C# numeric type.
				LuaAPI.lua_pushnumber(L, gen_to_be_invoked.CurrentStateCompleteValue);
            
            
            
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_CurrentStateTotalValue(System.IntPtr L)
        {
		    try {
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    AssetBundleBrowser.AssetBundlePacker.GameDownloader gen_to_be_invoked = (AssetBundleBrowser.AssetBundlePacker.GameDownloader)translator.FastGetCSObj(L, 1);
			
				// Converted to a double for Lua, like CurrentStateCompleteValue.
				LuaAPI.lua_pushnumber(L, gen_to_be_invoked.CurrentStateTotalValue);
            
            
            
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_CurrentStateProgress(System.IntPtr L)
        {
		    try {
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    AssetBundleBrowser.AssetBundlePacker.GameDownloader gen_to_be_invoked = (AssetBundleBrowser.AssetBundlePacker.GameDownloader)translator.FastGetCSObj(L, 1);
			
				// Pushed as a Lua floating-point number.
				LuaAPI.lua_pushnumber(L, gen_to_be_invoked.CurrentStateProgress);
            
            
            
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_CurrentProgress(System.IntPtr L)
        {
		    try {
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    AssetBundleBrowser.AssetBundlePacker.GameDownloader gen_to_be_invoked = (AssetBundleBrowser.AssetBundlePacker.GameDownloader)translator.FastGetCSObj(L, 1);
			
				// Pushed as a Lua floating-point number, the same as the per-state progress above.
				LuaAPI.lua_pushnumber(L, gen_to_be_invoked.CurrentProgress);
            
            
            
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_GamePackName(System.IntPtr L)
        {
		    try {
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    AssetBundleBrowser.AssetBundlePacker.GameDownloader gen_to_be_invoked = (AssetBundleBrowser.AssetBundlePacker.GameDownloader)translator.FastGetCSObj(L, 1);
			
				// The name is pushed as a Lua string value.
				LuaAPI.lua_pushstring(L, gen_to_be_invoked.GamePackName);
            
            
            
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_TotalSize(System.IntPtr L)
        {
		    try {
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    AssetBundleBrowser.AssetBundlePacker.GameDownloader gen_to_be_invoked = (AssetBundleBrowser.AssetBundlePacker.GameDownloader)translator.FastGetCSObj(L, 1);
			
				// lua_pushint64 keeps all 64 bits; a double would lose precision above 2^53, so
				// 9007199254740993 pushed as a number would come back as 9007199254740992.
				LuaAPI.lua_pushint64(L, gen_to_be_invoked.TotalSize);
            
            
            
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_GamePackName(System.IntPtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    AssetBundleBrowser.AssetBundlePacker.GameDownloader gen_to_be_invoked = (AssetBundleBrowser.AssetBundlePacker.GameDownloader)translator.FastGetCSObj(L, 1);
                // Slot 2 holds the value being assigned, read as a string and stored on the object
                // in slot 1.
                gen_to_be_invoked.GamePackName = LuaAPI.lua_tostring(L, 2);
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            // An assignment yields no value in Lua, so the result count is 0.
            return 0;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_TotalSize(System.IntPtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    AssetBundleBrowser.AssetBundlePacker.GameDownloader gen_to_be_invoked = (AssetBundleBrowser.AssetBundlePacker.GameDownloader)translator.FastGetCSObj(L, 1);
                // Read with lua_toint64 to keep full 64-bit precision, mirroring the lua_pushint64
                // in the TotalSize getter.
                gen_to_be_invoked.TotalSize = LuaAPI.lua_toint64(L, 2);
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            // Returns 0 because the setter leaves no results on the stack.
            return 0;
        }
    }
}
