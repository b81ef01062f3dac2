/*
 * Exposes AssetBundleManager to Lua through xLua. __Register adds the instance method Relaunch to
 * the object metatable and makes __CreateInstance the class constructor. Each callback finds the
 * ObjectTranslator for the Lua state, reads its arguments from the Lua stack, and turns a C#
 * exception into a Lua error.
 */
using System;
using XLua;
using LuaAPI = XLua.LuaDLL.Lua;
namespace XLua.CSObjectWrap
{
    public class AssetBundleBrowserAssetBundlePackerAssetBundleManagerWrap {
 static XLua.LuaDLL.lua_CSFunction reservedFunctionA = null;
 static XLua.LuaDLL.lua_CSFunction reservedFunctionB = null;
 
 public static void __Register(System.IntPtr L)
 {
  XLua.ObjectTranslator translator = XLua.ObjectTranslatorPool.Instance.Find(L);
  System.Type type = typeof(AssetBundleBrowser.AssetBundlePacker.AssetBundleManager);
  // The counts size the tables for one instance method and nothing else, and they must match the
  // RegisterFunc calls that follow.
  XLua.Utils.BeginObjectRegister(type, L, translator, 0, 1, 0, 0);
  
  XLua.Utils.RegisterFunc(L, XLua.Utils.METHOD_IDX, "Relaunch", _m_Relaunch);
  XLua.Utils.EndObjectRegister(type, L, translator, null, null,
      null, null, null);
  XLua.Utils.BeginClassRegister(type, L, __CreateInstance, 1, 0, 0);
  
  
  XLua.Utils.EndClassRegister(type, L, translator);
 }
 
 [XLua.MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
 static int __CreateInstance(System.IntPtr L)
 {
  
  try {
   XLua.ObjectTranslator translator = XLua.ObjectTranslatorPool.Instance.Find(L); 
   // For a no-argument call, the class table itself is the only stack value, so any extra argument
   // falls through to the invalid-arguments error.
   if(XLua.LuaDLL.Lua.lua_gettop(L) == 1)
   {
    AssetBundleBrowser.AssetBundlePacker.AssetBundleManager gen_ret = new AssetBundleBrowser.AssetBundlePacker.AssetBundleManager();
    translator.Push(L, gen_ret);
    
    return 1;
   }
   
  } catch (System.Exception gen_e) {
   return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
  }
  return XLua.LuaDLL.Lua.luaL_error(L, "invalid arguments to AssetBundleBrowser.AssetBundlePacker.AssetBundleManager constructor!");
  
 }
 
 
 
 
 
 
 
 
 
 
 [XLua.MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
 static int _m_Relaunch(System.IntPtr L)
 {
  try {
   XLua.ObjectTranslator translator = XLua.ObjectTranslatorPool.Instance.Find(L);
   // Slot 1 holds self, and an object of another type makes the cast throw, which the catch turns
   // into a Lua error.
   AssetBundleBrowser.AssetBundlePacker.AssetBundleManager gen_to_be_invoked = (AssetBundleBrowser.AssetBundlePacker.AssetBundleManager)translator.FastGetCSObj(L, 1);{
    
    
        var gen_ret = gen_to_be_invoked.Relaunch(  );
        LuaAPI.lua_pushboolean(L, gen_ret);
        
    
    
    
    return 1;
   }
   
  } catch (System.Exception gen_e) {
   return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
  }
 }
 
 
}
}
