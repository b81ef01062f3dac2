/*
 * Makes the UIExtFun type visible to Lua as a class table. It registers no functions, fields or
 * instance members, and it blocks construction from Lua.
 */
using System;
using UnityEngine;
using XLua;

namespace XLua.CSObjectWrap
{
    using Utils = XLua.Utils;
    using LuaAPI = XLua.LuaDLL.Lua;
    public class UIExtFunWrap
    {
	    public UIExtFunWrap()
	    {
	    }
	    
		public static void __Register(System.IntPtr L)
		{
			ObjectTranslatorExtensions translator = ObjectTranslatorPool.Instance.Find(L) as ObjectTranslatorExtensions;
			Type type = typeof(global::UIExtFun);
			Utils.BeginObjectRegister(type, L, translator, 0, 0, 0, 0, -1);
			Utils.EndObjectRegister(type, L, translator, null, null, null, null, null);
			Utils.BeginClassRegister(type, L, __CreateInstance, 1, 0, 0);
			
			
			Utils.EndClassRegister(type, L, translator);
		}
		
		
		
		/// <summary>
		/// Lua code that calls UIExtFun as a constructor gets this error.
		/// </summary>
		[MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
		private static int __CreateInstance(System.IntPtr L)
		{
		    return LuaAPI.luaL_error(L, "UIExtFun does not have a constructor!");
		}
		
		
    }
}
