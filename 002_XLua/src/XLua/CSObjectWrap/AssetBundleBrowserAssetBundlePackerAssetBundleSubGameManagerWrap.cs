/*
 * Exposes AssetBundleSubGameManager to Lua through xLua: __Register puts the instance methods
 * Relaunch and Launch into the type's method table and installs __CreateInstance as the
 * constructor. Each callback looks up the ObjectTranslator for the Lua state, reads its arguments
 * from fixed stack slots, calls the C# object and returns how many values it pushed. A C#
 * exception thrown along the way is turned into a Lua error that carries the exception text.
 */
using System;
using XLua;
using LuaAPI = XLua.LuaDLL.Lua;
namespace XLua.CSObjectWrap
{
    using Utils = XLua.Utils;
    public class AssetBundleBrowserAssetBundlePackerAssetBundleSubGameManagerWrap
    {
        public static void __Register(System.IntPtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			System.Type type = typeof(AssetBundleBrowser.AssetBundlePacker.AssetBundleSubGameManager);
			// The 2 equals the two method entries registered below; the zeros are the counts of
			// metamethods, getters and setters, none of which this type exposes to Lua.
			Utils.BeginObjectRegister(type, L, translator, 0, 2, 0, 0, -1);
			
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "Relaunch", _m_Relaunch);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "Launch", _m_Launch);
			
			Utils.EndObjectRegister(type, L, translator, null, null, null, null, null);
			
			Utils.BeginClassRegister(type, L, __CreateInstance, 1, 0, 0);
			
			Utils.EndClassRegister(type, L, translator);
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int __CreateInstance(System.IntPtr L)
        {
            
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                
                // Calling the class table from Lua with no arguments leaves only the table itself
                // on the stack, so top is 1; AssetBundleSubGameManager(x) gives top 2, skips this
                // branch and ends at the invalid-arguments error.
                if (LuaDLL.Lua.lua_gettop(L) == 1)
                {
                    
                    AssetBundleBrowser.AssetBundlePacker.AssetBundleSubGameManager gen_ret = new AssetBundleBrowser.AssetBundlePacker.AssetBundleSubGameManager();
                    translator.Push(L, gen_ret);
                    
                    return 1;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return LuaDLL.Lua.luaL_error(L, "invalid arguments to AssetBundleBrowser.AssetBundlePacker.AssetBundleSubGameManager constructor!");
            
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_Relaunch(System.IntPtr L)
        {
		    try {
            
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    // Slot 1 is the receiver of a colon call such as mgr:Relaunch(path); if it is not
			    // this type the cast throws and the catch reports a Lua error.
			    AssetBundleBrowser.AssetBundlePacker.AssetBundleSubGameManager gen_to_be_invoked = (AssetBundleBrowser.AssetBundlePacker.AssetBundleSubGameManager)translator.FastGetCSObj(L, 1);
            
            
                {
                    // Slot 2 holds the path, which is handed to Relaunch without any check here.
                    string _filePath = LuaAPI.lua_tostring(L, 2);
                    
                        bool gen_ret = gen_to_be_invoked.Relaunch( _filePath );
                        // Returning 1 tells Lua that the pushed boolean is the call's single
                        // result.
                        LuaAPI.lua_pushboolean(L, gen_ret);
                    
                    
                    
                    return 1;
                }
            
        } catch(System.Exception gen_e) {
            return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
        }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_Launch(System.IntPtr L)
        {
		    try {
            
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    AssetBundleBrowser.AssetBundlePacker.AssetBundleSubGameManager gen_to_be_invoked = (AssetBundleBrowser.AssetBundlePacker.AssetBundleSubGameManager)translator.FastGetCSObj(L, 1);
            
            
                {
                    string _filePath = LuaAPI.lua_tostring(L, 2);
                    
                    gen_to_be_invoked.Launch( _filePath );
                    
                    
                    
                    // Launch returns nothing, so nothing is pushed and the result count is 0.
                    return 0;
                }
            
        } catch(System.Exception gen_e) {
            return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
        }
        }
    }
}
