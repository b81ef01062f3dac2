/*
 * Makes the static API of Game.ColoringDraw.Data.UploadDataHelper callable from Lua: eight static
 * methods, the ResentIntervals field with a getter and setter, and _preBundleId stored as a value
 * in the class table. Instances can be created from Lua, but no instance members are registered,
 * so an instance has no fields or methods visible from Lua. Static callbacks have no self slot, so
 * each reads its arguments from Lua stack slot 1 upward in parameter order. Each one returns the
 * count of values it pushed. Exceptions thrown by the wrapped methods are caught and raised in Lua
 * as errors with the exception text.
 */
using System;
using XLua;

namespace XLua.CSObjectWrap
{
    using Utils = XLua.Utils;
    public class GameColoringDrawDataUploadDataHelperWrap 
    {
        public GameColoringDrawDataUploadDataHelperWrap() 
        {
        }
        
        public static void __Register (System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            System.Type type = typeof(Game.ColoringDraw.Data.UploadDataHelper);
            // All instance counts are zero and nothing is registered before EndObjectRegister,
            // because every member exposed here is static.
            XLua.Utils.BeginObjectRegister(type, L, translator, 0, 0, 0, 0, -1);
            
			XLua.Utils.EndObjectRegister(type, L, translator, null, null,
			    null, null, null);

		    // The last two counts match the single static getter and setter registered below for
		    // ResentIntervals.
		    XLua.Utils.BeginClassRegister(type, L, __CreateInstance, 10, 1, 1);
			// Index -4 is the class table itself, so these names become functions called directly
			// on the class, such as UploadDataHelper.Init().
			XLua.Utils.RegisterFunc(L, -4, "GetConfVersion", _m_GetConfVersion_xlua_st_);
            XLua.Utils.RegisterFunc(L, -4, "Init", _m_Init_xlua_st_);
            XLua.Utils.RegisterFunc(L, -4, "GetInstance", _m_GetInstance_xlua_st_);
            XLua.Utils.RegisterFunc(L, -4, "GetBundleId", _m_GetBundleId_xlua_st_);
            XLua.Utils.RegisterFunc(L, -4, "GetUrl", _m_GetUrl_xlua_st_);
            XLua.Utils.RegisterFunc(L, -4, "UploadMessage", _m_UploadMessage_xlua_st_);
            XLua.Utils.RegisterFunc(L, -4, "UploadTexture", _m_UploadTexture_xlua_st_);
            XLua.Utils.RegisterFunc(L, -4, "GetDateTime", _m_GetDateTime_xlua_st_);
            
			
			// The value current at registration time is written into the class table as a plain
			// entry. Unlike ResentIntervals it has no getter, so if C# assigns _preBundleId a new
			// value later, Lua still sees the old one.
			XLua.Utils.RegisterObject(L, translator, -4, "_preBundleId", Game.ColoringDraw.Data.UploadDataHelper._preBundleId);
            // ResentIntervals gets a getter at -2 and a setter at -1, so each Lua read and write
            // reaches the live static field.
            XLua.Utils.RegisterFunc(L, -2, "ResentIntervals", _g_get_ResentIntervals);
            
			XLua.Utils.RegisterFunc(L, -1, "ResentIntervals", _s_set_ResentIntervals);
            
			XLua.Utils.EndClassRegister(type, L, translator);
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int __CreateInstance(System.IntPtr L)
        {
            try {
				ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                
				// Only a call with no extra arguments constructs an instance; any other argument
				// count falls through to the invalid-arguments error.
				if(XLua.LuaDLL.Lua.lua_gettop(L) == 1)
				{
					Game.ColoringDraw.Data.UploadDataHelper __cl_gen_ret = new Game.ColoringDraw.Data.UploadDataHelper();
					translator.Push(L, __cl_gen_ret);
					
					return 1;
				}
				
			}
			catch(System.Exception __gen_e) {
				return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + __gen_e);
			}
            return XLua.LuaDLL.Lua.luaL_error(L, "invalid arguments to Game.ColoringDraw.Data.UploadDataHelper constructor!");
            
        }
        
		
		
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_GetConfVersion_xlua_st_(System.IntPtr L)
        {
            try {
                
                {
                    
                        
                        string __cl_gen_ret = Game.ColoringDraw.Data.UploadDataHelper.GetConfVersion(  );
                        // The C# string return value is pushed as a Lua string, giving one result.
                        XLua.LuaDLL.Lua.lua_pushstring(L, __cl_gen_ret);
                        
                        
                        
                        return 1;
                    
                }
            } catch(System.Exception __gen_e) {
				return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + __gen_e);
			}
            
        }
        
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_Init_xlua_st_(System.IntPtr L)
        {
            try {
                
                {
                    
                    // Init takes no arguments and returns nothing, so the callback reports zero
                    // results.
                    Game.ColoringDraw.Data.UploadDataHelper.Init(  );
                    
                    
                    
                    return 0;
                }
            } catch(System.Exception __gen_e) {
				return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + __gen_e);
			}
            
        }
        
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_GetInstance_xlua_st_(System.IntPtr L)
        {
            try {
				ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                
                {
                    
                        
                        Game.ColoringDraw.Data.UploadDataHelper __cl_gen_ret = Game.ColoringDraw.Data.UploadDataHelper.GetInstance(  );
                        // The returned helper goes through the translator so Lua holds a reference
                        // to the C# object; from Lua it only has the members registered for
                        // instances, which here are none.
                        translator.Push(L, __cl_gen_ret);
                        
                        
                        
                        return 1;
                    
                }
            } catch(System.Exception __gen_e) {
				return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + __gen_e);
			}
            
        }
        
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_GetBundleId_xlua_st_(System.IntPtr L)
        {
            try {
                
                {
                    
                        
                        string __cl_gen_ret = Game.ColoringDraw.Data.UploadDataHelper.GetBundleId(  );
                        XLua.LuaDLL.Lua.lua_pushstring(L, __cl_gen_ret);
                        
                        
                        
                        return 1;
                    
                }
            } catch(System.Exception __gen_e) {
				return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + __gen_e);
			}
            
        }
        
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_GetUrl_xlua_st_(System.IntPtr L)
        {
            try {
				ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                
                {
                    // Slot 1 is converted to the UploadType enum by the translator, and GetUrl
                    // receives the converted value.
                    Game.ColoringDraw.Data.UploadDataHelper.UploadType _type;translator.Get(L, 1, out _type);
                        
                        string __cl_gen_ret = Game.ColoringDraw.Data.UploadDataHelper.GetUrl( _type );
                        XLua.LuaDLL.Lua.lua_pushstring(L, __cl_gen_ret);
                        
                        
                        
                        return 1;
                    
                }
            } catch(System.Exception __gen_e) {
				return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + __gen_e);
			}
            
        }
        
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_UploadMessage_xlua_st_(System.IntPtr L)
        {
            try {
				ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                
                {
                    // The URL comes from slot 1 and the payload from slot 2. Asking for
                    // typeof(object) lets any Lua value through, converted by the translator's
                    // default rules.
                    string _url = XLua.LuaDLL.Lua.lua_tostring(L, 1);
                    object _object = translator.GetObject(L, 2, typeof(object));
                    
                    Game.ColoringDraw.Data.UploadDataHelper.UploadMessage( _url, _object );
                    
                    
                    
                    return 0;
                }
            } catch(System.Exception __gen_e) {
				return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + __gen_e);
			}
            
        }
        
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_UploadTexture_xlua_st_(System.IntPtr L)
        {
            try {
				ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                
                {
                    // Arguments are read in the method's parameter order: URL, file path and
                    // parameters from slots 1 to 3, then the texture from slot 4. A slot 4 value
                    // that is not a Texture2D makes the cast throw into the catch.
                    string _url = XLua.LuaDLL.Lua.lua_tostring(L, 1);
                    string _filePath = XLua.LuaDLL.Lua.lua_tostring(L, 2);
                    string _parameters = XLua.LuaDLL.Lua.lua_tostring(L, 3);
                    UnityEngine.Texture2D _texture2D = (UnityEngine.Texture2D)translator.GetObject(L, 4, typeof(UnityEngine.Texture2D));
                    
                    Game.ColoringDraw.Data.UploadDataHelper.UploadTexture( _url, _filePath, _parameters, _texture2D );
                    
                    
                    
                    return 0;
                }
            } catch(System.Exception __gen_e) {
				return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + __gen_e);
			}
            
        }
        
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_GetDateTime_xlua_st_(System.IntPtr L)
        {
            try {
				ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                
                {
                    // The Lua function in slot 1 is wrapped as an Action<string>. GetDateTime may
                    // invoke it at any later time, so the function stays referenced from C# for as
                    // long as the delegate is held.
                    System.Action<string> _callback = translator.GetDelegate<System.Action<string>>(L, 1);
                    
                    // No result is pushed; whatever GetDateTime produces reaches Lua only through
                    // the callback.
                    Game.ColoringDraw.Data.UploadDataHelper.GetDateTime( _callback );
                    
                    
                    
                    return 0;
                }
            } catch(System.Exception __gen_e) {
				return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + __gen_e);
			}
            
        }
        
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_ResentIntervals(System.IntPtr L)
        {
            try {
            
                // The float field is widened to a Lua number when read.
                XLua.LuaDLL.Lua.lua_pushnumber(L, Game.ColoringDraw.Data.UploadDataHelper.ResentIntervals);
            } catch(System.Exception gen_e) {
				return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
			}
            return 1;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_ResentIntervals(System.IntPtr L)
        {
            try {
                
			    // The new value sits in slot 1 because a static setter has no instance slot. The
			    // double is narrowed to float, so writing 0.1 and reading it back gives about
			    // 0.100000001490116. A value that is not a number arrives as 0.
			    Game.ColoringDraw.Data.UploadDataHelper.ResentIntervals = (float)XLua.LuaDLL.Lua.lua_tonumber(L, 1);
            } catch(System.Exception gen_e) {
				return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
			}
            return 0;
        }
        
		
		
		
	}
}
