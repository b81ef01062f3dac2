/*
 * Binds GameManager to Lua: three instance methods, an onStartGameCallback event accessor, a
 * read-only SummaryInfo, a read-write localGameStateInfo, one static URL helper and a no-argument
 * constructor. Instance callbacks take the GameManager from stack slot 1 and their arguments from
 * slot 2 onward, while the static helper starts at slot 1. The event is reached as a method taking
 * an operator string, "+" to subscribe or "-" to unsubscribe, followed by a Lua function wrapped
 * as the event's delegate type. Any C# exception becomes a Lua error carrying the exception text.
 */
using System;
using XLua;

namespace XLua.CSObjectWrap
{
    using Utils = XLua.Utils;
    public class GameManagerWrap 
    {
        public GameManagerWrap() 
        {
        }
        
        public static void __Register (System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            System.Type type = typeof(global::GameManager);
            // The 4, 2 and 1 equal the entries registered next: four method-table entries at -3,
            // counting the event accessor, then two getters at -2 and one setter at -1.
            XLua.Utils.BeginObjectRegister(type, L, translator, 0, 4, 2, 1, -1);
            XLua.Utils.RegisterFunc(L, -3, "StartGame", _m_StartGame);
            XLua.Utils.RegisterFunc(L, -3, "GetGameStateInfo", _m_GetGameStateInfo);
            XLua.Utils.RegisterFunc(L, -3, "GetAppResInfo", _m_GetAppResInfo);
            // The event is registered as a method rather than a property, so Lua subscribes with a
            // call such as gm:onStartGameCallback("+", fn).
            XLua.Utils.RegisterFunc(L, -3, "onStartGameCallback", _e_onStartGameCallback);
            // SummaryInfo has a getter but no setter entry, so Lua can read it but not assign it.
            XLua.Utils.RegisterFunc(L, -2, "SummaryInfo", _g_get_SummaryInfo);
            
            XLua.Utils.RegisterFunc(L, -2, "localGameStateInfo", _g_get_localGameStateInfo);
            
			XLua.Utils.RegisterFunc(L, -1, "localGameStateInfo", _s_set_localGameStateInfo);
            
			XLua.Utils.EndObjectRegister(type, L, translator, null, null,
			    null, null, null);

		    // Only the one static function below is added to the class table, together with the
		    // constructor.
		    XLua.Utils.BeginClassRegister(type, L, __CreateInstance, 2, 0, 0);
			XLua.Utils.RegisterFunc(L, -4, "CalcAssetBundleDownloadURLBySubGame", _m_CalcAssetBundleDownloadURLBySubGame_xlua_st_);
            
			
            
			XLua.Utils.EndClassRegister(type, L, translator);
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int __CreateInstance(System.IntPtr L)
        {
            try {
				ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                
				// The constructor accepts exactly one stack slot, the call with no extra
				// arguments; any other count reaches the invalid-arguments error.
				if(XLua.LuaDLL.Lua.lua_gettop(L) == 1)
				{
					global::GameManager __cl_gen_ret = new global::GameManager();
					translator.Push(L, __cl_gen_ret);
					
					return 1;
				}
				
			}
			catch(System.Exception __gen_e) {
				return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + __gen_e);
			}
            return XLua.LuaDLL.Lua.luaL_error(L, "invalid arguments to GameManager constructor!");
            
        }
        
		
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_StartGame(System.IntPtr L)
        {
            try {
				ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                // Slot 1 is the GameManager the method was called on with colon syntax. A
                // non-GameManager value fails the cast and is reported through the catch.
                global::GameManager gen_to_be_invoked = (global::GameManager)translator.FastGetCSObj(L, 1);
            
            
                {
                    // The single argument is read from slot 2 as a string.
                    string _path = XLua.LuaDLL.Lua.lua_tostring(L, 2);
                    
                    gen_to_be_invoked.StartGame( _path );
                    
                    
                    
                    // StartGame returns nothing, so no values are reported to Lua.
                    return 0;
                }
            } catch(System.Exception gen_e) {
				return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
			}
            
        }
        
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_GetGameStateInfo(System.IntPtr L)
        {
            try {
				ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                global::GameManager gen_to_be_invoked = (global::GameManager)translator.FastGetCSObj(L, 1);
            
            
                {
                    string _id = XLua.LuaDLL.Lua.lua_tostring(L, 2);
                    
                        // The id from slot 2 is passed to GetGameStateInfo, and its result is
                        // pushed through the translator as the one return value.
                        MainApp.GameStateInfo __cl_gen_ret = gen_to_be_invoked.GetGameStateInfo( _id );
                        translator.Push(L, __cl_gen_ret);
                        
                        
                        
                        return 1;
                    
                }
            } catch(System.Exception gen_e) {
				return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
			}
            
        }
        
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_GetAppResInfo(System.IntPtr L)
        {
            try {
				ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                global::GameManager gen_to_be_invoked = (global::GameManager)translator.FastGetCSObj(L, 1);
            
            
                {
                    string _UUID = XLua.LuaDLL.Lua.lua_tostring(L, 2);
                    
                        // Same pattern as GetGameStateInfo, keyed by the UUID string read from
                        // slot 2.
                        MainApp.AppResInfo __cl_gen_ret = gen_to_be_invoked.GetAppResInfo( _UUID );
                        translator.Push(L, __cl_gen_ret);
                        
                        
                        
                        return 1;
                    
                }
            } catch(System.Exception gen_e) {
				return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
			}
            
        }
        
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_CalcAssetBundleDownloadURLBySubGame_xlua_st_(System.IntPtr L)
        {
            try {
                
                {
                    // The static call has no instance slot, so the app version is in slot 1 and
                    // the URL in slot 2.
                    string _appVersion = XLua.LuaDLL.Lua.lua_tostring(L, 1);
                    string _url = XLua.LuaDLL.Lua.lua_tostring(L, 2);
                    
                        string __cl_gen_ret = global::GameManager.CalcAssetBundleDownloadURLBySubGame( _appVersion, _url );
                        // The computed URL string is pushed as the single result.
                        XLua.LuaDLL.Lua.lua_pushstring(L, __cl_gen_ret);
                        
                        
                        
                        return 1;
                    
                }
            } catch(System.Exception __gen_e) {
				return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + __gen_e);
			}
            
        }
        
        
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_SummaryInfo(System.IntPtr L)
        {
            try 
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                global::GameManager gen_to_be_invoked = (global::GameManager)translator.FastGetCSObj(L, 1);
                // SummaryInfo is pushed through the translator, so its value is converted by the
                // translator's rules for its type.
                translator.Push(L, gen_to_be_invoked.SummaryInfo);
            } 
            catch(System.Exception gen_e) 
            {
				return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
			}
            return 1;
            } 
        
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_localGameStateInfo(System.IntPtr L)
        {
            try 
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                global::GameManager gen_to_be_invoked = (global::GameManager)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.localGameStateInfo);
            } 
            catch(System.Exception gen_e) 
            {
				return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
			}
            return 1;
            } 
        
        
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_localGameStateInfo(System.IntPtr L)
        {
            try 
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                global::GameManager gen_to_be_invoked = (global::GameManager)translator.FastGetCSObj(L, 1);
                // Slot 2 is converted to LocalGameStateInfo and replaces the current field value;
                // a value of the wrong kind fails the cast and is reported through the catch.
                gen_to_be_invoked.localGameStateInfo = (MainApp.LocalGameStateInfo)translator.GetObject(L, 2, typeof(MainApp.LocalGameStateInfo));
            } 
            catch(System.Exception gen_e) 
            {
				return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
			}
            return 0;
        }
        
		
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _e_onStartGameCallback(System.IntPtr L) 
        {
            try {
		        ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                // The total slot count is captured first; a valid call has exactly three slots:
                // instance, operator string and function.
                int gen_param_count = XLua.LuaDLL.Lua.lua_gettop(L);
                global::GameManager gen_to_be_invoked = (global::GameManager)translator.FastGetCSObj(L, 1);
                // The delegate is checked before the operator, so a missing or non-function third
                // argument is reported as the #3 error even when the operator is valid.
                global::GameManager.OnStartGameCallback gen_delegate = translator.GetDelegate<global::GameManager.OnStartGameCallback>(L, 3);
                if(gen_delegate == null) 
                {
                    return XLua.LuaDLL.Lua.luaL_error(L, "#3 need GameManager.OnStartGameCallback!");
                }
                // Example: gm:onStartGameCallback("+", f) has three slots with "+" in slot 2, so
                // f's wrapper is added to the event.
                if(gen_param_count == 3&& XLua.LuaDLL.Lua.xlua_is_eq_str(L, 2, "+")) 
                {
                    gen_to_be_invoked.onStartGameCallback += gen_delegate;
                    return 0;
                }
                if(gen_param_count == 3&& XLua.LuaDLL.Lua.xlua_is_eq_str(L, 2, "-")) 
                {
                    // With "-" the wrapper built for the slot 3 function is removed from the
                    // event.
                    gen_to_be_invoked.onStartGameCallback -= gen_delegate;
                    return 0;
                }
                
            } catch(System.Exception gen_e) {
				return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            // Reached for a wrong argument count or an operator other than "+" or "-", such as
            // "*".
            XLua.LuaDLL.Lua.luaL_error(L, "invalid arguments to GameManager.onStartGameCallback!");
            return 0;
        }
        
        
		
		
	}
}
