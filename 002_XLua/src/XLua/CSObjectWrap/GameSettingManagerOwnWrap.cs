#if USE_UNI_LUA
using LuaAPI = UniLua.Lua;
using RealStatePtr = UniLua.ILuaState;
using LuaCSFunction = UniLua.CSharpFunctionDelegate;
#else
using LuaAPI = XLua.LuaDLL.Lua;
using RealStatePtr = System.IntPtr;
using LuaCSFunction = XLua.LuaDLL.lua_CSFunction;
#endif

using System;
using XLua;


namespace XLua.CSObjectWrap
{
    public class GameSettingManagerOwnWrap
    {
	    public static void __Register(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            System.Type type = typeof(GameSettingManager);
			Utils.BeginObjectRegister(type, L, translator, 0, 0, 0, 0);
			
			
			
			
			
			Utils.EndObjectRegister(type, L, translator, null, null,
			    null, null, null);

		    Utils.BeginClassRegister(type, L, __CreateInstance, 2, 0, 0);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "Show", _m_Show_xlua_st_);
            
			
            
			
			
			Utils.EndClassRegister(type, L, translator);
        }

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int __CreateInstance(RealStatePtr L)
        {
			ObjectTranslator translator =  ObjectTranslatorPool.Instance.Find(L);
            try {
                if(LuaAPI.lua_gettop(L) == 1)
                {
                    
                    GameSettingManager gen_ret = new GameSettingManager();
					if (translator != null)
						translator.Push(L, gen_ret);
					else
						translator.Push(L, gen_ret);
                    
                    return 1;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return LuaAPI.luaL_error(L, "invalid arguments to GameSettingManager constructor!");
            
        }
        
		
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _m_Show_xlua_st_(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
            
            
            
                int gen_param_count = LuaAPI.lua_gettop(L);
            
                if(gen_param_count == 13&& LuaAPI.lua_type(L, 1) == LuaTypes.LUA_TBOOLEAN && (LuaAPI.lua_isnil(L, 2) || LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TSTRING)&& (LuaAPI.lua_isnil(L, 3) || LuaAPI.lua_type(L, 3) == LuaTypes.LUA_TSTRING)&& (LuaAPI.lua_isnil(L, 4) || LuaAPI.lua_type(L, 4) == LuaTypes.LUA_TSTRING)&& translator.Assignable<System.Action>(L, 5)&& translator.Assignable<System.Action>(L, 6)&& translator.Assignable<System.Action<int>>(L, 7)&& LuaAPI.lua_type(L, 8) == LuaTypes.LUA_TBOOLEAN&& translator.Assignable<UnityEngine.Canvas>(L, 9)&& (LuaAPI.lua_isnil(L, 10) || LuaAPI.lua_type(L, 10) == LuaTypes.LUA_TSTRING)&& (LuaAPI.lua_isnil(L, 11) || LuaAPI.lua_type(L, 11) == LuaTypes.LUA_TSTRING)&& (LuaAPI.lua_isnil(L, 12) || LuaAPI.lua_type(L, 12) == LuaTypes.LUA_TSTRING)&& (LuaAPI.lua_isnil(L, 13) || LuaAPI.lua_type(L, 13) == LuaTypes.LUA_TSTRING))
                {
                    bool _isShowUserExitBtn = LuaAPI.lua_toboolean(L, 1);
                    string _title = LuaAPI.lua_tostring(L, 2);
                    string _message = LuaAPI.lua_tostring(L, 3);
                    string _languageName = LuaAPI.lua_tostring(L, 4);
                    System.Action _privacyCallback = translator.GetDelegate<System.Action>(L, 5);
                    System.Action _backCallback = translator.GetDelegate<System.Action>(L, 6);
                    System.Action<int> _action = translator.GetDelegate<System.Action<int>>(L, 7);
                    bool _isLoadPanel = LuaAPI.lua_toboolean(L, 8);
                    UnityEngine.Canvas _parentCanvas = (UnityEngine.Canvas)translator.GetObject(L, 9, typeof(UnityEngine.Canvas));
                    string _privacyPolicyURL = LuaAPI.lua_tostring(L, 10);
                    string _facebookLink = LuaAPI.lua_tostring(L, 11);
                    string _applePlayLoginPrivacyPolicyURL = LuaAPI.lua_tostring(L, 12);
                    string _userMaintenanceInterval = LuaAPI.lua_tostring(L, 13);
                    
                        GameSettingPanelScript gen_ret = GameSettingManager.Show( _isShowUserExitBtn, _title, _message, _languageName, _privacyCallback, _backCallback, _action, _isLoadPanel, _parentCanvas, _privacyPolicyURL, _facebookLink, _applePlayLoginPrivacyPolicyURL, _userMaintenanceInterval );
                        if (gen_ret != null) {
					    translator.Push(L, gen_ret);
                        }
					else
					    translator.Push(L, gen_ret);
                    
                    
                    return 1;
                }
                if(gen_param_count == 12&& LuaAPI.lua_type(L, 1) == LuaTypes.LUA_TBOOLEAN && (LuaAPI.lua_isnil(L, 2) || LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TSTRING)&& (LuaAPI.lua_isnil(L, 3) || LuaAPI.lua_type(L, 3) == LuaTypes.LUA_TSTRING)&& (LuaAPI.lua_isnil(L, 4) || LuaAPI.lua_type(L, 4) == LuaTypes.LUA_TSTRING)&& translator.Assignable<System.Action>(L, 5)&& translator.Assignable<System.Action>(L, 6)&& translator.Assignable<System.Action<int>>(L, 7)&& LuaAPI.lua_type(L, 8) == LuaTypes.LUA_TBOOLEAN&& translator.Assignable<UnityEngine.Canvas>(L, 9)&& (LuaAPI.lua_isnil(L, 10) || LuaAPI.lua_type(L, 10) == LuaTypes.LUA_TSTRING)&& (LuaAPI.lua_isnil(L, 11) || LuaAPI.lua_type(L, 11) == LuaTypes.LUA_TSTRING)&& (LuaAPI.lua_isnil(L, 12) || LuaAPI.lua_type(L, 12) == LuaTypes.LUA_TSTRING))
                {
                    bool _isShowUserExitBtn = LuaAPI.lua_toboolean(L, 1);
                    string _title = LuaAPI.lua_tostring(L, 2);
                    string _message = LuaAPI.lua_tostring(L, 3);
                    string _languageName = LuaAPI.lua_tostring(L, 4);
                    System.Action _privacyCallback = translator.GetDelegate<System.Action>(L, 5);
                    System.Action _backCallback = translator.GetDelegate<System.Action>(L, 6);
                    System.Action<int> _action = translator.GetDelegate<System.Action<int>>(L, 7);
                    bool _isLoadPanel = LuaAPI.lua_toboolean(L, 8);
                    UnityEngine.Canvas _parentCanvas = (UnityEngine.Canvas)translator.GetObject(L, 9, typeof(UnityEngine.Canvas));
                    string _privacyPolicyURL = LuaAPI.lua_tostring(L, 10);
                    string _facebookLink = LuaAPI.lua_tostring(L, 11);
                    string _applePlayLoginPrivacyPolicyURL = LuaAPI.lua_tostring(L, 12);
                    
                        GameSettingPanelScript gen_ret = GameSettingManager.Show( _isShowUserExitBtn, _title, _message, _languageName, _privacyCallback, _backCallback, _action, _isLoadPanel, _parentCanvas, _privacyPolicyURL, _facebookLink, _applePlayLoginPrivacyPolicyURL );
                        if (gen_ret != null) {
					    translator.Push(L, gen_ret);
                        }
					else
					    translator.Push(L, gen_ret);
                    
                    
                    return 1;
                }
                if(gen_param_count == 11&& LuaAPI.lua_type(L, 1) == LuaTypes.LUA_TBOOLEAN && (LuaAPI.lua_isnil(L, 2) || LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TSTRING)&& (LuaAPI.lua_isnil(L, 3) || LuaAPI.lua_type(L, 3) == LuaTypes.LUA_TSTRING)&& (LuaAPI.lua_isnil(L, 4) || LuaAPI.lua_type(L, 4) == LuaTypes.LUA_TSTRING)&& translator.Assignable<System.Action>(L, 5)&& translator.Assignable<System.Action>(L, 6)&& translator.Assignable<System.Action<int>>(L, 7)&& LuaAPI.lua_type(L, 8) == LuaTypes.LUA_TBOOLEAN&& translator.Assignable<UnityEngine.Canvas>(L, 9)&& (LuaAPI.lua_isnil(L, 10) || LuaAPI.lua_type(L, 10) == LuaTypes.LUA_TSTRING)&& (LuaAPI.lua_isnil(L, 11) || LuaAPI.lua_type(L, 11) == LuaTypes.LUA_TSTRING))
                {
                    bool _isShowUserExitBtn = LuaAPI.lua_toboolean(L, 1);
                    string _title = LuaAPI.lua_tostring(L, 2);
                    string _message = LuaAPI.lua_tostring(L, 3);
                    string _languageName = LuaAPI.lua_tostring(L, 4);
                    System.Action _privacyCallback = translator.GetDelegate<System.Action>(L, 5);
                    System.Action _backCallback = translator.GetDelegate<System.Action>(L, 6);
                    System.Action<int> _action = translator.GetDelegate<System.Action<int>>(L, 7);
                    bool _isLoadPanel = LuaAPI.lua_toboolean(L, 8);
                    UnityEngine.Canvas _parentCanvas = (UnityEngine.Canvas)translator.GetObject(L, 9, typeof(UnityEngine.Canvas));
                    string _privacyPolicyURL = LuaAPI.lua_tostring(L, 10);
                    string _facebookLink = LuaAPI.lua_tostring(L, 11);
                    
                        GameSettingPanelScript gen_ret = GameSettingManager.Show( _isShowUserExitBtn, _title, _message, _languageName, _privacyCallback, _backCallback, _action, _isLoadPanel, _parentCanvas, _privacyPolicyURL, _facebookLink );
                        if (gen_ret != null) {
					    translator.Push(L, gen_ret);
                        }
					else
					    translator.Push(L, gen_ret);
                    
                    
                    return 1;
                }
                if(gen_param_count == 10&& LuaAPI.lua_type(L, 1) == LuaTypes.LUA_TBOOLEAN && (LuaAPI.lua_isnil(L, 2) || LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TSTRING)&& (LuaAPI.lua_isnil(L, 3) || LuaAPI.lua_type(L, 3) == LuaTypes.LUA_TSTRING)&& (LuaAPI.lua_isnil(L, 4) || LuaAPI.lua_type(L, 4) == LuaTypes.LUA_TSTRING)&& translator.Assignable<System.Action>(L, 5)&& translator.Assignable<System.Action>(L, 6)&& translator.Assignable<System.Action<int>>(L, 7)&& LuaAPI.lua_type(L, 8) == LuaTypes.LUA_TBOOLEAN&& translator.Assignable<UnityEngine.Canvas>(L, 9)&& (LuaAPI.lua_isnil(L, 10) || LuaAPI.lua_type(L, 10) == LuaTypes.LUA_TSTRING))
                {
                    bool _isShowUserExitBtn = LuaAPI.lua_toboolean(L, 1);
                    string _title = LuaAPI.lua_tostring(L, 2);
                    string _message = LuaAPI.lua_tostring(L, 3);
                    string _languageName = LuaAPI.lua_tostring(L, 4);
                    System.Action _privacyCallback = translator.GetDelegate<System.Action>(L, 5);
                    System.Action _backCallback = translator.GetDelegate<System.Action>(L, 6);
                    System.Action<int> _action = translator.GetDelegate<System.Action<int>>(L, 7);
                    bool _isLoadPanel = LuaAPI.lua_toboolean(L, 8);
                    UnityEngine.Canvas _parentCanvas = (UnityEngine.Canvas)translator.GetObject(L, 9, typeof(UnityEngine.Canvas));
                    string _privacyPolicyURL = LuaAPI.lua_tostring(L, 10);
                    
                        GameSettingPanelScript gen_ret = GameSettingManager.Show( _isShowUserExitBtn, _title, _message, _languageName, _privacyCallback, _backCallback, _action, _isLoadPanel, _parentCanvas, _privacyPolicyURL );
                        if (gen_ret != null) {
					    translator.Push(L, gen_ret);
                        }
					else
					    translator.Push(L, gen_ret);
                    
                    
                    return 1;
                }
                if(gen_param_count == 9&& LuaAPI.lua_type(L, 1) == LuaTypes.LUA_TBOOLEAN && (LuaAPI.lua_isnil(L, 2) || LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TSTRING)&& (LuaAPI.lua_isnil(L, 3) || LuaAPI.lua_type(L, 3) == LuaTypes.LUA_TSTRING)&& (LuaAPI.lua_isnil(L, 4) || LuaAPI.lua_type(L, 4) == LuaTypes.LUA_TSTRING)&& translator.Assignable<System.Action>(L, 5)&& translator.Assignable<System.Action>(L, 6)&& translator.Assignable<System.Action<int>>(L, 7)&& LuaAPI.lua_type(L, 8) == LuaTypes.LUA_TBOOLEAN&& translator.Assignable<UnityEngine.Canvas>(L, 9))
                {
                    bool _isShowUserExitBtn = LuaAPI.lua_toboolean(L, 1);
                    string _title = LuaAPI.lua_tostring(L, 2);
                    string _message = LuaAPI.lua_tostring(L, 3);
                    string _languageName = LuaAPI.lua_tostring(L, 4);
                    System.Action _privacyCallback = translator.GetDelegate<System.Action>(L, 5);
                    System.Action _backCallback = translator.GetDelegate<System.Action>(L, 6);
                    System.Action<int> _action = translator.GetDelegate<System.Action<int>>(L, 7);
                    bool _isLoadPanel = LuaAPI.lua_toboolean(L, 8);
                    UnityEngine.Canvas _parentCanvas = (UnityEngine.Canvas)translator.GetObject(L, 9, typeof(UnityEngine.Canvas));
                    
                        GameSettingPanelScript gen_ret = GameSettingManager.Show( _isShowUserExitBtn, _title, _message, _languageName, _privacyCallback, _backCallback, _action, _isLoadPanel, _parentCanvas );
                        if (gen_ret != null) {
					    translator.Push(L, gen_ret);
                        }
					else
					    translator.Push(L, gen_ret);
                    
                    
                    return 1;
                }
                if(gen_param_count == 8&& LuaAPI.lua_type(L, 1) == LuaTypes.LUA_TBOOLEAN && (LuaAPI.lua_isnil(L, 2) || LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TSTRING)&& (LuaAPI.lua_isnil(L, 3) || LuaAPI.lua_type(L, 3) == LuaTypes.LUA_TSTRING)&& (LuaAPI.lua_isnil(L, 4) || LuaAPI.lua_type(L, 4) == LuaTypes.LUA_TSTRING)&& translator.Assignable<System.Action>(L, 5)&& translator.Assignable<System.Action>(L, 6)&& translator.Assignable<System.Action<int>>(L, 7)&& LuaAPI.lua_type(L, 8) == LuaTypes.LUA_TBOOLEAN)
                {
                    bool _isShowUserExitBtn = LuaAPI.lua_toboolean(L, 1);
                    string _title = LuaAPI.lua_tostring(L, 2);
                    string _message = LuaAPI.lua_tostring(L, 3);
                    string _languageName = LuaAPI.lua_tostring(L, 4);
                    System.Action _privacyCallback = translator.GetDelegate<System.Action>(L, 5);
                    System.Action _backCallback = translator.GetDelegate<System.Action>(L, 6);
                    System.Action<int> _action = translator.GetDelegate<System.Action<int>>(L, 7);
                    bool _isLoadPanel = LuaAPI.lua_toboolean(L, 8);
                    
                        GameSettingPanelScript gen_ret = GameSettingManager.Show( _isShowUserExitBtn, _title, _message, _languageName, _privacyCallback, _backCallback, _action, _isLoadPanel );
                        if (gen_ret != null) {
					    translator.Push(L, gen_ret);
                        }
					else
					    translator.Push(L, gen_ret);
                    
                    
                    return 1;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return LuaAPI.luaL_error(L, "invalid arguments to GameSettingManager.Show!");
        }
    }
}
