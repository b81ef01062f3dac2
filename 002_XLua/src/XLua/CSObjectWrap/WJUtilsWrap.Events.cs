/*
 * Lets Lua add or remove a handler on the static WJUtils.OnRequestCameraPermissionCallback event,
 * passing "+" or "-" first and the delegate second.
 */
namespace XLua.CSObjectWrap
{
    using Utils = XLua.Utils;
    using LuaAPI = XLua.LuaDLL.Lua;
    public partial class WJUtilsWrap 
    {
		
		[MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
		private static int _e_OnRequestCameraPermissionCallback(System.IntPtr L)
		{
			try {
				ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    int __gen_param_count = LuaAPI.lua_gettop(L);
                // The delegate is converted before the operator is checked, so a bad second
                // argument errors even when the operator is also wrong.
                System.Action<bool> __gen_action0 = translator.GetDelegate<System.Action<bool>>(L, 2);
                if (__gen_action0 == null) 
                {
                    return LuaAPI.luaL_error(L, "#2 need System.Action<bool>!");
                }
				
				if(__gen_param_count == 2&& LuaAPI.xlua_is_eq_str(L, 1, "+")) 
				{
				    global::WJUtils.OnRequestCameraPermissionCallback += __gen_action0;
				    return 0;
				}
				if(__gen_param_count == 2&& LuaAPI.xlua_is_eq_str(L, 1, "-")) 
				{
				    global::WJUtils.OnRequestCameraPermissionCallback -= __gen_action0;
				    return 0;
				}
				
			} catch(System.Exception __gen_e) {
				// Exceptions, including any from the event accessors, become Lua errors.
				return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
			}
            // Reached when there aren't exactly two arguments or the first is neither "+" nor "-".
            return LuaAPI.luaL_error(L, "invalid arguments to WJUtils.OnRequestCameraPermissionCallback!");
        }
		
	}
}
