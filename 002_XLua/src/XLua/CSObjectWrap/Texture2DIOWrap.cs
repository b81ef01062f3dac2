/*
 * Exposes the static texture helpers of Texture2DIO to Lua, so scripts can load, save, convert,
 * clip and scale textures. __Register runs once per Lua state. It adds no instance members and
 * eight static functions to the class table. Each callback reads its arguments from the Lua stack
 * by position, calls the matching Texture2DIO method, pushes any returned texture, and returns how
 * many values it pushed. Overloaded methods are chosen by argument count and Lua type. Any C#
 * exception is turned into a Lua error that carries the exception text, so Lua code can catch it
 * with pcall.
 */
using System;
using UnityEngine;
using XLua;

namespace XLua.CSObjectWrap
{
    using Utils = XLua.Utils;
    using LuaAPI = XLua.LuaDLL.Lua;
    public class Texture2DIOWrap
    {
	    public Texture2DIOWrap()
	    {
	    }
	    
		/// <summary>
		/// Looks up the translator bound to this Lua state, then builds the object metatable and
		/// the class table in that order. Every RegisterFunc call must sit between
		/// BeginClassRegister and EndClassRegister so its function lands in the class table before
		/// that table is closed.
		/// </summary>
		public static void __Register(System.IntPtr L)
		{
			ObjectTranslatorExtensions translator = ObjectTranslatorPool.Instance.Find(L) as ObjectTranslatorExtensions;
			Type type = typeof(global::Texture2DIO);
			// Zero counts and the nulls passed to EndObjectRegister mean Lua-side instances of
			// Texture2DIO get no methods, fields or indexers; everything is reached through the
			// class table.
			Utils.BeginObjectRegister(type, L, translator, 0, 0, 0, 0, -1);
			Utils.EndObjectRegister(type, L, translator, null, null, null, null, null);
			Utils.BeginClassRegister(type, L, __CreateInstance, 9, 0, 0);
			// Each string is the key Lua code uses on the class table, for example
			// Texture2DIO.Clear(). CLS_IDX places the function in the class table, not on
			// instances.
			Utils.RegisterFunc(L, Utils.CLS_IDX, "Clear", _m_Clear_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "SaveTexture", _m_SaveTexture_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "LoadTexture2DByIO", _m_LoadTexture2DByIO_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "RenderTextureToTexture2D", _m_RenderTextureToTexture2D_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "RenderingTexture2D", _m_RenderingTexture2D_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "ZoomTexture2D", _m_ZoomTexture2D_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "ClipRenderTextureToTexture2D", _m_ClipRenderTextureToTexture2D_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "TextureToTexture2D", _m_TextureToTexture2D_xlua_st_);
			
			
			Utils.EndClassRegister(type, L, translator);
		}
		
		
		
		/// <summary>
		/// The attribute lets native Lua code call this static method through the lua_CSFunction
		/// delegate on ahead-of-time compiled platforms.
		/// </summary>
		[MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
		private static int __CreateInstance(System.IntPtr L)
		{
		    // Calling the class table as a constructor from Lua raises this error. Texture2DIO can
		    // only be used through its static functions.
		    return LuaAPI.luaL_error(L, "Texture2DIO does not have a constructor!");
		}
		
		
		
		[MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
		static int _m_Clear_xlua_st_(System.IntPtr L)
		{
		    
			try {
				
				
				
				// Reads no arguments, so any values passed from Lua are ignored. Returning 0 tells
				// Lua the call produced no results.
				global::Texture2DIO.Clear(  );
				
				
				return 0;
			} catch(System.Exception __gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
			}
        }
        
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_SaveTexture_xlua_st_(System.IntPtr L)
        {
		    
			try {
                ObjectTranslatorExtensions translator = ObjectTranslatorPool.Instance.Find(L) as ObjectTranslatorExtensions;
			    // Argument 1 must convert to a Texture2D and argument 2 is the full file path.
			    // Nothing checks the argument count, so extra arguments are ignored.
			    UnityEngine.Texture2D _tex = (UnityEngine.Texture2D)translator.GetObject(L, 1, typeof(UnityEngine.Texture2D));
                    string _fullPath = LuaAPI.lua_tostring(L, 2);
                    
					global::Texture2DIO.SaveTexture( _tex, _fullPath );
					
                    
                    return 0;
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_LoadTexture2DByIO_xlua_st_(System.IntPtr L)
        {
		    
			try {
                ObjectTranslatorExtensions translator = ObjectTranslatorPool.Instance.Find(L) as ObjectTranslatorExtensions;
                
                
                    string _path = LuaAPI.lua_tostring(L, 1);
                    
                        UnityEngine.Texture2D __gen_ret = global::Texture2DIO.LoadTexture2DByIO( _path );
                        // The returned texture is pushed onto the Lua stack, and the return value
                        // of 1 makes it the single result seen by the Lua caller.
                        if(translator != null) translator.Push(L, __gen_ret);else translator.Push(L, __gen_ret);
                    
                    
                    
                    return 1;
                
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_RenderTextureToTexture2D_xlua_st_(System.IntPtr L)
        {
		    
			try {
                ObjectTranslatorExtensions translator = ObjectTranslatorPool.Instance.Find(L) as ObjectTranslatorExtensions;
                
                // The number of arguments Lua passed is read here so the overload can be chosen
                // below.
                int __gen_param_count = LuaAPI.lua_gettop(L);
            
                // The two-argument form is tried first. For example, (rt, format) matches here,
                // while (rt) has a count of 1 and skips to the next branch.
                if(__gen_param_count == 2&& translator.Assignable<UnityEngine.RenderTexture>(L, 1)&& translator.Assignable<UnityEngine.TextureFormat>(L, 2)) 
                {
                    UnityEngine.RenderTexture _rtex = (UnityEngine.RenderTexture)translator.GetObject(L, 1, typeof(UnityEngine.RenderTexture));
                    UnityEngine.TextureFormat _texturerFormat;translator.Get(L, 2, out _texturerFormat);
                    
                        UnityEngine.Texture2D __gen_ret = global::Texture2DIO.RenderTextureToTexture2D( _rtex, _texturerFormat );
                        if(translator != null) translator.Push(L, __gen_ret);else translator.Push(L, __gen_ret);
                    
                    
                    
                    return 1;
                }
                // This one-argument branch lets Texture2DIO pick its own texture format. With 2
                // arguments whose second is not a TextureFormat, neither branch matches.
                if(__gen_param_count == 1&& translator.Assignable<UnityEngine.RenderTexture>(L, 1)) 
                {
                    UnityEngine.RenderTexture _rtex = (UnityEngine.RenderTexture)translator.GetObject(L, 1, typeof(UnityEngine.RenderTexture));
                    
                        UnityEngine.Texture2D __gen_ret = global::Texture2DIO.RenderTextureToTexture2D( _rtex );
                        if(translator != null) translator.Push(L, __gen_ret);else translator.Push(L, __gen_ret);
                    
                    
                    
                    return 1;
                }
                
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
            // Reached only when no branch returned, such as a wrong count or an unconvertible
            // argument. In that case Lua gets this error instead of a result.
            return LuaAPI.luaL_error(L, "invalid arguments to Texture2DIO.RenderTextureToTexture2D!");
        }
        
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_RenderingTexture2D_xlua_st_(System.IntPtr L)
        {
		    
			try {
                ObjectTranslatorExtensions translator = ObjectTranslatorPool.Instance.Find(L) as ObjectTranslatorExtensions;
			    // The order is fixed: destination Texture2D first, source RenderTexture second.
			    // Swapping them in Lua makes the conversions below fail or misread the arguments.
			    UnityEngine.Texture2D _dest = (UnityEngine.Texture2D)translator.GetObject(L, 1, typeof(UnityEngine.Texture2D));
			    UnityEngine.RenderTexture _src = (UnityEngine.RenderTexture)translator.GetObject(L, 2, typeof(UnityEngine.RenderTexture));
                    
					global::Texture2DIO.RenderingTexture2D( _dest, _src );
					
                    
                    return 0;
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_ZoomTexture2D_xlua_st_(System.IntPtr L)
        {
		    
			try {
                ObjectTranslatorExtensions translator = ObjectTranslatorPool.Instance.Find(L) as ObjectTranslatorExtensions;
                
                int __gen_param_count = LuaAPI.lua_gettop(L);
            
                // The second argument must have Lua type number exactly. A numeric string such as
                // "2" fails this test, and the call ends in the invalid-arguments error.
                if(__gen_param_count == 2&& translator.Assignable<UnityEngine.Texture2D>(L, 1)&& LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TNUMBER) 
                {
                    UnityEngine.Texture2D _mySrc = (UnityEngine.Texture2D)translator.GetObject(L, 1, typeof(UnityEngine.Texture2D));
                    // The Lua number arrives as a double and is narrowed to float here for
                    // ZoomTexture2D.
                    float _zoom = (float)LuaAPI.lua_tonumber(L, 2);
                    
                        UnityEngine.Texture2D __gen_ret = global::Texture2DIO.ZoomTexture2D( _mySrc, _zoom );
                        if(translator != null) translator.Push(L, __gen_ret);else translator.Push(L, __gen_ret);
                    
                    
                    
                    return 1;
                }
                // With only a texture, the single-argument ZoomTexture2D overload runs, leaving
                // the zoom factor to Texture2DIO.
                if(__gen_param_count == 1&& translator.Assignable<UnityEngine.Texture2D>(L, 1)) 
                {
                    UnityEngine.Texture2D _mySrc = (UnityEngine.Texture2D)translator.GetObject(L, 1, typeof(UnityEngine.Texture2D));
                    
                        UnityEngine.Texture2D __gen_ret = global::Texture2DIO.ZoomTexture2D( _mySrc );
                        if(translator != null) translator.Push(L, __gen_ret);else translator.Push(L, __gen_ret);
                    
                    
                    
                    return 1;
                }
                
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
            return LuaAPI.luaL_error(L, "invalid arguments to Texture2DIO.ZoomTexture2D!");
        }
        
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_ClipRenderTextureToTexture2D_xlua_st_(System.IntPtr L)
        {
		    
			try {
                ObjectTranslatorExtensions translator = ObjectTranslatorPool.Instance.Find(L) as ObjectTranslatorExtensions;
                
                int __gen_param_count = LuaAPI.lua_gettop(L);
            
                // The third argument must be a real Lua boolean. A call like (rt, rect, nil) has a
                // count of 3 but fails this type check, and it does not fall back to the
                // two-argument branch, because that branch requires a count of 2.
                if(__gen_param_count == 3&& translator.Assignable<UnityEngine.RenderTexture>(L, 1)&& translator.Assignable<UnityEngine.Rect>(L, 2)&& LuaAPI.lua_type(L, 3) == LuaTypes.LUA_TBOOLEAN) 
                {
                    UnityEngine.RenderTexture _rtex = (UnityEngine.RenderTexture)translator.GetObject(L, 1, typeof(UnityEngine.RenderTexture));
                    UnityEngine.Rect _rect;translator.Get(L, 2, out _rect);
                    // A boolean value is read directly here; no truthiness conversion is involved,
                    // since the type was already checked above.
                    bool _isLinear = LuaAPI.lua_toboolean(L, 3);
                    
                        UnityEngine.Texture2D __gen_ret = global::Texture2DIO.ClipRenderTextureToTexture2D( _rtex, _rect, _isLinear );
                        if(translator != null) translator.Push(L, __gen_ret);else translator.Push(L, __gen_ret);
                    
                    
                    
                    return 1;
                }
                // The two-argument form omits the linear flag and leaves that choice to
                // Texture2DIO.
                if(__gen_param_count == 2&& translator.Assignable<UnityEngine.RenderTexture>(L, 1)&& translator.Assignable<UnityEngine.Rect>(L, 2)) 
                {
                    UnityEngine.RenderTexture _rtex = (UnityEngine.RenderTexture)translator.GetObject(L, 1, typeof(UnityEngine.RenderTexture));
                    UnityEngine.Rect _rect;translator.Get(L, 2, out _rect);
                    
                        UnityEngine.Texture2D __gen_ret = global::Texture2DIO.ClipRenderTextureToTexture2D( _rtex, _rect );
                        if(translator != null) translator.Push(L, __gen_ret);else translator.Push(L, __gen_ret);
                    
                    
                    
                    return 1;
                }
                
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
            return LuaAPI.luaL_error(L, "invalid arguments to Texture2DIO.ClipRenderTextureToTexture2D!");
        }
        
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_TextureToTexture2D_xlua_st_(System.IntPtr L)
        {
		    
			try {
                ObjectTranslatorExtensions translator = ObjectTranslatorPool.Instance.Find(L) as ObjectTranslatorExtensions;
			    // Argument 1 may be any Texture, such as a RenderTexture or a Texture2D. The cast
			    // accepts any subclass.
			    UnityEngine.Texture _src = (UnityEngine.Texture)translator.GetObject(L, 1, typeof(UnityEngine.Texture));
                    
                        UnityEngine.Texture2D __gen_ret = global::Texture2DIO.TextureToTexture2D( _src );
                        if(translator != null) translator.Push(L, __gen_ret);else translator.Push(L, __gen_ret);
                    
                    
                    
                    return 1;
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
		
		
    }
}
