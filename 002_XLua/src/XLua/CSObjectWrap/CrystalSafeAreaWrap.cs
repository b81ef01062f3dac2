/*
 * Exposes Crystal.SafeArea to Lua through xLua. __Register puts the Sim getter and setter on the
 * object table and the static IsNotchScreen on the class table, with __CreateInstance as the
 * constructor. Each callback reads its arguments from the Lua stack through the state's
 * ObjectTranslatorExtensions and returns how many values it pushed. Any C# exception is turned
 * into a Lua error.
 */
using System;
using XLua;
using LuaAPI = XLua.LuaDLL.Lua;
namespace XLua.CSObjectWrap
{
    public class CrystalSafeAreaWrap 
    {
        public CrystalSafeAreaWrap()
        {
        }
        public static void __Register(System.IntPtr L)
        {
            ObjectTranslatorExtensions translator = ObjectTranslatorPool.Instance.Find(L) as ObjectTranslatorExtensions;
            System.Type type = typeof(Crystal.SafeArea);
            // The trailing counts size the registration: one getter and one setter, matching the
            // two RegisterFunc calls below, so adding a member means raising them.
            Utils.BeginObjectRegister(type, L, translator, 0, 0, 1, 1, -1);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "Sim", _g_get_Sim);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "Sim", _s_set_Sim);
            
            
            Utils.EndObjectRegister(type, L, translator, null, null, null, null, null);
            // __CreateInstance is what Lua runs when it calls the class table as a function.
            Utils.BeginClassRegister(type, L, __CreateInstance, 2, 0, 0);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "IsNotchScreen", _m_IsNotchScreen_xlua_st_);
            
            
            Utils.EndClassRegister(type, L, translator);
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int __CreateInstance(System.IntPtr L)
        {
            try {
                ObjectTranslatorExtensions translator = ObjectTranslatorPool.Instance.Find(L) as ObjectTranslatorExtensions;
                
                // A count of one means only the class table is on the stack, that is SafeArea()
                // called with no arguments; any other count falls through to the invalid-arguments
                // error.
                if(LuaAPI.lua_gettop(L) == 1)
                {
                    
                    Crystal.SafeArea gen_ret = new Crystal.SafeArea();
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
                // The exception text is raised as a Lua error, so a Lua caller using pcall gets it
                // as a message.
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return LuaAPI.luaL_error(L, "invalid arguments to Crystal.SafeArea constructor!");
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_IsNotchScreen_xlua_st_(System.IntPtr L)
        {
            try {
                
                    
                    // Static call, so nothing is read from the stack; the single pushed boolean is
                    // the result.
                    bool gen_ret = Crystal.SafeArea.IsNotchScreen(  );
                    LuaAPI.lua_pushboolean(L, gen_ret);
                    return 1;
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _g_get_Sim(System.IntPtr L)
        {
            try {
                ObjectTranslatorExtensions translator = ObjectTranslatorPool.Instance.Find(L) as ObjectTranslatorExtensions;
                // Stack slot 1 holds the SafeArea the member is read on.
                Crystal.SafeArea gen_to_be_invoked = (Crystal.SafeArea)translator.FastGetCSObj(L, 1);
                if(translator != null)
                {
translator.Push(L, gen_to_be_invoked.Sim);
                }
                else
                {
                    translator.Push(L, gen_to_be_invoked.Sim);
                }
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _s_set_Sim(System.IntPtr L)
        {
            try {
                ObjectTranslatorExtensions translator = ObjectTranslatorPool.Instance.Find(L) as ObjectTranslatorExtensions;
                Crystal.SafeArea gen_to_be_invoked = (Crystal.SafeArea)translator.FastGetCSObj(L, 1);
                // Stack slot 2 holds the assigned value, converted by the translator to a
                // SimDevice.
                Crystal.SafeArea.SimDevice gen_value;translator.Get(L, 2, out gen_value);
				gen_to_be_invoked.Sim = gen_value;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            // A setter pushes nothing, so it returns zero values.
            return 0;
        }
        
		
		
    }
}
