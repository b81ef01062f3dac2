/*
 * Exposes three fields of FiveStarRateScript to Lua as readable and writable properties: closeBtn,
 * OnFinishRate and url. It also lets Lua create instances with no arguments. __Register has to run
 * for a Lua state before scripts use the type; it fills the instance getter and setter tables
 * first, then the class table whose constructor is __CreateInstance. Each callback finds the
 * ObjectTranslator bound to the state, reads its arguments from fixed stack slots, and returns how
 * many values it left on the Lua stack. A C# exception inside a callback is caught and raised in
 * Lua as an error carrying the exception text.
 */
using System;
using XLua;

namespace XLua.CSObjectWrap
{
    using Utils = XLua.Utils;
    /// <summary>
    /// Holds no state of its own; every callback is static and works only on the Lua state pointer
    /// it is handed.
    /// </summary>
    public class FiveStarRateScriptWrap 
    {
        public FiveStarRateScriptWrap() 
        {
        }
        
        public static void __Register (System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            System.Type type = typeof(global::FiveStarRateScript);
            // The two 3 arguments equal the numbers of getters and setters registered next.
            // Entries written at index -2 go to the getter table and those at -1 to the setter
            // table, so each field name appears once in each.
            XLua.Utils.BeginObjectRegister(type, L, translator, 0, 0, 3, 3, -1);
            XLua.Utils.RegisterFunc(L, -2, "closeBtn", _g_get_closeBtn);
            XLua.Utils.RegisterFunc(L, -2, "OnFinishRate", _g_get_OnFinishRate);
            XLua.Utils.RegisterFunc(L, -2, "url", _g_get_url);
            
			XLua.Utils.RegisterFunc(L, -1, "closeBtn", _s_set_closeBtn);
            XLua.Utils.RegisterFunc(L, -1, "OnFinishRate", _s_set_OnFinishRate);
            XLua.Utils.RegisterFunc(L, -1, "url", _s_set_url);
            
			// Instance registration is closed before the class tables are opened, because the
			// relative indices used by RegisterFunc address whichever tables are on top of the
			// stack at that moment.
			XLua.Utils.EndObjectRegister(type, L, translator, null, null,
			    null, null, null);

		    // No static functions or fields follow, so from Lua the class offers only construction
		    // through __CreateInstance.
		    XLua.Utils.BeginClassRegister(type, L, __CreateInstance, 1, 0, 0);
			
            
			XLua.Utils.EndClassRegister(type, L, translator);
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int __CreateInstance(System.IntPtr L)
        {
            try {
				ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                
				// A single stack slot means the constructor was called with no extra arguments.
				// For example, passing one argument gives a count of 2, skips this branch and ends
				// in the invalid-arguments error below.
				if(XLua.LuaDLL.Lua.lua_gettop(L) == 1)
				{
					global::FiveStarRateScript __cl_gen_ret = new global::FiveStarRateScript();
					translator.Push(L, __cl_gen_ret);
					
					return 1;
				}
				
			}
			catch(System.Exception __gen_e) {
				// Turns any exception from the constructor or the push into a Lua error instead of
				// letting it cross the native boundary.
				return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + __gen_e);
			}
            return XLua.LuaDLL.Lua.luaL_error(L, "invalid arguments to FiveStarRateScript constructor!");
            
        }
        
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_closeBtn(System.IntPtr L)
        {
            try 
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                // Slot 1 holds the instance the property is read on. A wrong object type fails the
                // cast, and a null instance fails on the field access; both land in the catch
                // below.
                global::FiveStarRateScript gen_to_be_invoked = (global::FiveStarRateScript)translator.FastGetCSObj(L, 1);
                // The field is an object reference, so it goes through the translator; the method
                // then reports one pushed value.
                translator.Push(L, gen_to_be_invoked.closeBtn);
            } 
            catch(System.Exception gen_e) 
            {
				return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
			}
            return 1;
            } 
        
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_OnFinishRate(System.IntPtr L)
        {
            try 
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                global::FiveStarRateScript gen_to_be_invoked = (global::FiveStarRateScript)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.OnFinishRate);
            } 
            catch(System.Exception gen_e) 
            {
				return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
			}
            return 1;
            } 
        
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_url(System.IntPtr L)
        {
            try 
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                global::FiveStarRateScript gen_to_be_invoked = (global::FiveStarRateScript)translator.FastGetCSObj(L, 1);
                // url is pushed as a plain Lua string rather than through the translator.
                XLua.LuaDLL.Lua.lua_pushstring(L, gen_to_be_invoked.url);
            } 
            catch(System.Exception gen_e) 
            {
				return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
			}
            return 1;
            } 
        
        
        
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_closeBtn(System.IntPtr L)
        {
            try 
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                global::FiveStarRateScript gen_to_be_invoked = (global::FiveStarRateScript)translator.FastGetCSObj(L, 1);
                // Slot 2 holds the value being assigned. GetObject converts it to a RawImage, and
                // a Lua value of another kind makes the cast throw into the catch.
                gen_to_be_invoked.closeBtn = (UnityEngine.UI.RawImage)translator.GetObject(L, 2, typeof(UnityEngine.UI.RawImage));
            } 
            catch(System.Exception gen_e) 
            {
				return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
			}
            // Setters leave nothing on the stack, so they report zero results.
            return 0;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_OnFinishRate(System.IntPtr L)
        {
            try 
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                global::FiveStarRateScript gen_to_be_invoked = (global::FiveStarRateScript)translator.FastGetCSObj(L, 1);
                // The Lua function in slot 2 is wrapped as an Action and replaces the field's
                // current delegate outright, so any handler set before is dropped.
                gen_to_be_invoked.OnFinishRate = translator.GetDelegate<System.Action>(L, 2);
            } 
            catch(System.Exception gen_e) 
            {
				return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
			}
            return 0;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_url(System.IntPtr L)
        {
            try 
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                global::FiveStarRateScript gen_to_be_invoked = (global::FiveStarRateScript)translator.FastGetCSObj(L, 1);
                // Lua's string conversion also accepts a number here, which is stored in its text
                // form.
                gen_to_be_invoked.url = XLua.LuaDLL.Lua.lua_tostring(L, 2);
            } 
            catch(System.Exception gen_e) 
            {
				return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
			}
            return 0;
        }
        
		
		
		
	}
}
