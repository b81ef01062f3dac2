/*
 * Turns a Lua function held by a DelegateBridge into typed C# delegates. GetDelegateByType
 * compares the requested delegate type against a fixed list and wraps this instance's matching
 * __Gen_Delegate_Imp method. When one of those methods is invoked, it pushes its C# arguments onto
 * the owning LuaEnv's stack, calls the referenced Lua function through the inherited PCall,
 * converts any results back and trims the stack again. Every method follows one order:
 * pcall_prepare, then the pushes, then PCall, then reads at offsets from errFunc, then lua_settop.
 * Unity value types go through typed push helpers on ObjectTranslatorExtensions, while reference
 * types use Push or PushAny.
 */
using System;
using System.Collections.Generic;
using XLua;
using System.Collections;
using LuaAPI = XLua.LuaDLL.Lua;


namespace XLua
{
    /// <summary>
    /// Each method below matches one delegate signature. Because GetDelegateByType binds new
    /// delegates to this instance, several C# delegate types can end up invoking the same Lua
    /// function.
    /// </summary>
    public class DelegateBridgeExtensions : DelegateBridge
    {
        /// <summary>
        /// The base class holds the luaEnv, luaReference and errorFuncRef members that every method
        /// below reads.
        /// </summary>
        public DelegateBridgeExtensions(int reference, LuaEnv luaenv) : base(reference, luaenv)
        {
        }
        /// <summary>
        /// Runs once, before the class is first used, and sets the inherited static Gen_Flag to
        /// true.
        /// </summary>
        static DelegateBridgeExtensions()
        {
            Gen_Flag = true;
        }
        /// <summary>
        /// Takes no arguments and reads no results, so the Lua function runs only for its side
        /// effects. lua_settop(L, errFunc - 1) cuts the stack back to just below errFunc, removing
        /// that slot and everything above it; with errFunc 4 the top becomes 3.
        /// </summary>
        public void __Gen_Delegate_Imp0()
        {
			
			IntPtr L = luaEnv.rawL;
			// Every later result read and the final trim are offsets from errFunc, so it is taken
			// before anything is pushed.
			int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
			
			
			
			PCall(L, 0, 0, errFunc); 
			
			LuaAPI.lua_settop(L, errFunc - 1);
        }
        /// <summary>
        /// Asks PCall for one result and reads it at errFunc + 1. Lua truthiness applies: only nil
        /// and false give false, so a Lua 0 or an empty string returns true.
        /// </summary>
        public System.Boolean __Gen_Delegate_Imp5()
        {
			
			IntPtr L = luaEnv.rawL;
			int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
			
			
			
			PCall(L, 0, 1, errFunc);
			
			
            
			
            // The value is read before lua_settop because the trim removes it. With errFunc 3, the
            // result sits at 4 and the top is then set to 2.
            System.Boolean __gen_ret = LuaAPI.lua_toboolean(L, errFunc + 1);
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
        }
        /// <summary>
        /// Int32 values are pushed as Lua integers in parameter order, so p0 becomes the Lua
        /// function's first argument and p1 its second. The 2 given to PCall matches the two
        /// pushes.
        /// </summary>
        public void __Gen_Delegate_Imp6(System.Int32 p0, System.Int32 p1)
        {
			
			IntPtr L = luaEnv.rawL;
			int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
			
			
            LuaAPI.xlua_pushinteger(L, p0);
            
            LuaAPI.xlua_pushinteger(L, p1);
            
            PCall(L, 2, 0, errFunc); 
			
			LuaAPI.lua_settop(L, errFunc - 1);
        }
        /// <summary>
        /// Vector3 is pushed through PushUnityEngineVector3, which belongs to
        /// ObjectTranslatorExtensions, so the env's translator is type-checked first.
        /// </summary>
        public void __Gen_Delegate_Imp7(UnityEngine.Vector3 p0)
        {
			
			IntPtr L = luaEnv.rawL;
			int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
			
			ObjectTranslator translator = luaEnv.translator;
			
            
            if (translator is ObjectTranslatorExtensions)
            {
                (translator as ObjectTranslatorExtensions).PushUnityEngineVector3(L, p0);
            }
                        
            PCall(L, 1, 0, errFunc); 
			
			LuaAPI.lua_settop(L, errFunc - 1);
        }
        public void __Gen_Delegate_Imp8(System.Int32 p0)
        {
			
			IntPtr L = luaEnv.rawL;
			int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
			
			
            LuaAPI.xlua_pushinteger(L, p0);
            
            PCall(L, 1, 0, errFunc); 
			
			LuaAPI.lua_settop(L, errFunc - 1);
        }
        /// <summary>
        /// lua_pushnumber takes a double, so each float widens exactly; 0.1f arrives in Lua as
        /// 0.100000001490116… rather than 0.1.
        /// </summary>
        public void __Gen_Delegate_Imp9(System.Single p0, System.Single p1)
        {
			
			IntPtr L = luaEnv.rawL;
			int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
			
			
            LuaAPI.lua_pushnumber(L, p0);
            
            LuaAPI.lua_pushnumber(L, p1);
            
            PCall(L, 2, 0, errFunc); 
			
			LuaAPI.lua_settop(L, errFunc - 1);
        }
        /// <summary>
        /// The cast makes Push resolve against ObjectTranslatorExtensions when the env's translator
        /// is that type; otherwise the base ObjectTranslator.Push is called. The boolean follows as
        /// the second Lua argument.
        /// </summary>
        public void __Gen_Delegate_Imp10(XLua.LuaTable p0, System.Boolean p1)
        {
			
			IntPtr L = luaEnv.rawL;
			int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
			
			ObjectTranslator translator = luaEnv.translator;
			
            
            if (translator is ObjectTranslatorExtensions)
            {
                (translator as ObjectTranslatorExtensions).Push(L, p0);
            }
            else
            {
                translator.Push(L, p0);
            }
            
            LuaAPI.lua_pushboolean(L, p1);
            
            PCall(L, 2, 0, errFunc); 
			
			LuaAPI.lua_settop(L, errFunc - 1);
        }
        /// <summary>
        /// Uses the same two-way Push choice as the LuaTable variants, for a single WWW argument,
        /// and reads nothing back.
        /// </summary>
        public void __Gen_Delegate_Imp11(UnityEngine.WWW p0)
        {
			
			IntPtr L = luaEnv.rawL;
			int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
			
			ObjectTranslator translator = luaEnv.translator;
			
            
            if (translator is ObjectTranslatorExtensions)
            {
                (translator as ObjectTranslatorExtensions).Push(L, p0);
            }
            else
            {
                translator.Push(L, p0);
            }
            
            
            PCall(L, 1, 0, errFunc); 
			
			LuaAPI.lua_settop(L, errFunc - 1);
        }
        /// <summary>
        /// Mirrors the Vector3 setter, using the typed Vector2 helper on
        /// ObjectTranslatorExtensions.
        /// </summary>
        public void __Gen_Delegate_Imp12(UnityEngine.Vector2 p0)
        {
			
			IntPtr L = luaEnv.rawL;
			int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
			
			ObjectTranslator translator = luaEnv.translator;
			
            
            if (translator is ObjectTranslatorExtensions)
            {
                (translator as ObjectTranslatorExtensions).PushUnityEngineVector2(L, p0);
            }
                        
            PCall(L, 1, 0, errFunc); 
			
			LuaAPI.lua_settop(L, errFunc - 1);
        }
        /// <summary>
        /// lua_tonumber yields a double, which is cast to float. A Lua 0.1 comes back as 0.1f, and
        /// a magnitude beyond float range becomes infinity.
        /// </summary>
        public System.Single __Gen_Delegate_Imp13()
        {
			
			IntPtr L = luaEnv.rawL;
			int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
			
			
			
			PCall(L, 0, 1, errFunc);
			
			
            
			
            System.Single __gen_ret = (float)LuaAPI.lua_tonumber(L, errFunc + 1);
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
        }
        /// <summary>
        /// Reads the single result with xlua_tointeger as an Int32 and copies it before the trim.
        /// </summary>
        public System.Int32 __Gen_Delegate_Imp14()
        {
			
			IntPtr L = luaEnv.rawL;
			int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
			
			
			
			PCall(L, 0, 1, errFunc);
			
			
            
			
            System.Int32 __gen_ret = LuaAPI.xlua_tointeger(L, errFunc + 1);
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
        }
        /// <summary>
        /// Struct results such as Color are read through translator.Get with an out variable
        /// instead of a LuaAPI call. The call resolves by that variable's type, and again the read
        /// comes before the trim.
        /// </summary>
        public UnityEngine.Color __Gen_Delegate_Imp15()
        {
			
			IntPtr L = luaEnv.rawL;
			int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
			
			ObjectTranslator translator = luaEnv.translator;
			
			
			
            PCall(L, 0, 1, errFunc);
			
			
			
			UnityEngine.Color __gen_ret;translator.Get(L, errFunc + 1, out __gen_ret);
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
        }
        /// <summary>
        /// Same out-parameter read as the Color getter, yielding a Vector2.
        /// </summary>
        public UnityEngine.Vector2 __Gen_Delegate_Imp16()
        {
			
			IntPtr L = luaEnv.rawL;
			int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
			
			ObjectTranslator translator = luaEnv.translator;
			
			
			
            PCall(L, 0, 1, errFunc);
			
			
			
			UnityEngine.Vector2 __gen_ret;translator.Get(L, errFunc + 1, out __gen_ret);
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
        }
        /// <summary>
        /// Same out-parameter read, yielding a Vector3.
        /// </summary>
        public UnityEngine.Vector3 __Gen_Delegate_Imp17()
        {
			
			IntPtr L = luaEnv.rawL;
			int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
			
			ObjectTranslator translator = luaEnv.translator;
			
			
			
            PCall(L, 0, 1, errFunc);
			
			
			
			UnityEngine.Vector3 __gen_ret;translator.Get(L, errFunc + 1, out __gen_ret);
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
        }
        /// <summary>
        /// Takes one float and returns nothing. In GetDelegateByType this method backs
        /// DOSetter&lt;float&gt;, Action&lt;float&gt; and UnityAction&lt;float&gt;.
        /// </summary>
        public void __Gen_Delegate_Imp18(System.Single p0)
        {
			
			IntPtr L = luaEnv.rawL;
			int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
			
			
            LuaAPI.lua_pushnumber(L, p0);
            
            PCall(L, 1, 0, errFunc); 
			
			LuaAPI.lua_settop(L, errFunc - 1);
        }
        /// <summary>
        /// Pushes Color through the typed PushUnityEngineColor helper, behind the same translator
        /// type check as the vector setters.
        /// </summary>
        public void __Gen_Delegate_Imp19(UnityEngine.Color p0)
        {
			
			IntPtr L = luaEnv.rawL;
			int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
			
			ObjectTranslator translator = luaEnv.translator;
			
            
            if (translator is ObjectTranslatorExtensions)
            {
                (translator as ObjectTranslatorExtensions).PushUnityEngineColor(L, p0);
            }
                        
            PCall(L, 1, 0, errFunc); 
			
			LuaAPI.lua_settop(L, errFunc - 1);
        }
        /// <summary>
        /// The bool is pushed as a Lua boolean, so Lua sees true or false rather than 1 or 0.
        /// </summary>
        public void __Gen_Delegate_Imp23(System.Boolean p0)
        {
			
			IntPtr L = luaEnv.rawL;
			int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
			
			
            LuaAPI.lua_pushboolean(L, p0);
            
            PCall(L, 1, 0, errFunc); 
			
			LuaAPI.lua_settop(L, errFunc - 1);
        }
        /// <summary>
        /// Passes a single LuaTable through the translator's Push and reads no result.
        /// </summary>
        public void __Gen_Delegate_Imp24(XLua.LuaTable p0)
        {
			
			IntPtr L = luaEnv.rawL;
			int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
			
			ObjectTranslator translator = luaEnv.translator;
			
            
            if (translator is ObjectTranslatorExtensions)
            {
                (translator as ObjectTranslatorExtensions).Push(L, p0);
            }
            else
            {
                translator.Push(L, p0);
            }
            
            
            PCall(L, 1, 0, errFunc); 
			
			LuaAPI.lua_settop(L, errFunc - 1);
        }
        /// <summary>
        /// Each argument gets its own check-then-Push. The pushes stay in parameter order, so the
        /// table is the Lua function's first argument and the collider its second.
        /// </summary>
        public void __Gen_Delegate_Imp26(XLua.LuaTable p0, UnityEngine.Collider p1)
        {
			
			IntPtr L = luaEnv.rawL;
			int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
			
			ObjectTranslator translator = luaEnv.translator;
			
            
            if (translator is ObjectTranslatorExtensions)
            {
                (translator as ObjectTranslatorExtensions).Push(L, p0);
            }
            else
            {
                translator.Push(L, p0);
            }
            
            
            if (translator is ObjectTranslatorExtensions)
            {
                (translator as ObjectTranslatorExtensions).Push(L, p1);
            }
            else
            {
                translator.Push(L, p1);
            }
                        
            PCall(L, 2, 0, errFunc); 
			
			LuaAPI.lua_settop(L, errFunc - 1);
        }
        /// <summary>
        /// Passes one GameDownloader through the same two-way Push choice and reads no result.
        /// </summary>
        public void __Gen_Delegate_Imp29(AssetBundleBrowser.AssetBundlePacker.GameDownloader p0)
        {
			
			IntPtr L = luaEnv.rawL;
			int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
			
			ObjectTranslator translator = luaEnv.translator;
			
            
            if (translator is ObjectTranslatorExtensions)
            {
                (translator as ObjectTranslatorExtensions).Push(L, p0);
            }
            else
            {
                translator.Push(L, p0);
            }
            
            
            PCall(L, 1, 0, errFunc); 
			
			LuaAPI.lua_settop(L, errFunc - 1);
        }
        /// <summary>
        /// The string is pushed with lua_pushstring as the only argument.
        /// </summary>
        public void __Gen_Delegate_Imp34(System.String p0)
        {
			
			IntPtr L = luaEnv.rawL;
			int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
			
			
            LuaAPI.lua_pushstring(L, p0);
            
            PCall(L, 1, 0, errFunc); 
			
			LuaAPI.lua_settop(L, errFunc - 1);
        }
        /// <summary>
        /// Three pushes in parameter order (two integers, then a boolean), matching the count of 3
        /// given to PCall.
        /// </summary>
        public void __Gen_Delegate_Imp35(System.Int32 p0, System.Int32 p1, System.Boolean p2)
        {
			
			IntPtr L = luaEnv.rawL;
			int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
			
			
            LuaAPI.xlua_pushinteger(L, p0);
            
            LuaAPI.xlua_pushinteger(L, p1);
            
            LuaAPI.lua_pushboolean(L, p2);
            
            PCall(L, 3, 0, errFunc); 
			
			LuaAPI.lua_settop(L, errFunc - 1);
        }
        /// <summary>
        /// Object-typed arguments go straight to PushAny on the base translator, with no
        /// ObjectTranslatorExtensions check, first p0 and then p1.
        /// </summary>
        public void __Gen_Delegate_Imp36(System.Object p0, System.Object p1)
        {
			
			IntPtr L = luaEnv.rawL;
			int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
			
			ObjectTranslator translator = luaEnv.translator;
			
            translator.PushAny(L, p0);
            
            translator.PushAny(L, p1);
            
            PCall(L, 2, 0, errFunc); 
			
			LuaAPI.lua_settop(L, errFunc - 1);
        }
        /// <summary>
        /// Single-argument form of the PushAny call, with no result.
        /// </summary>
        public void __Gen_Delegate_Imp37(System.Object p0)
        {
			
			IntPtr L = luaEnv.rawL;
			int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
			
			ObjectTranslator translator = luaEnv.translator;
			
            translator.PushAny(L, p0);
            
            PCall(L, 1, 0, errFunc); 
			
			LuaAPI.lua_settop(L, errFunc - 1);
        }
        /// <summary>
        /// Reads the one result with lua_tostring and copies it into a C# string before the trim.
        /// </summary>
        public System.String __Gen_Delegate_Imp38()
        {
			
			IntPtr L = luaEnv.rawL;
			int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
			
			
			
			PCall(L, 0, 1, errFunc);
			
			
            
			
            System.String __gen_ret = LuaAPI.lua_tostring(L, errFunc + 1);
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
        }
        /// <summary>
        /// The result is converted with GetObject targeting IEnumerator and then cast. The cast
        /// throws InvalidCastException if GetObject returns a non-null object that is not an
        /// IEnumerator.
        /// </summary>
        public System.Collections.IEnumerator __Gen_Delegate_Imp39(System.Object p0)
        {
            
            
            IntPtr L = luaEnv.rawL;
            int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
            
            ObjectTranslator translator = luaEnv.translator;
            translator.PushAny(L, p0);
            
            
            
            
            PCall(L, 1, 1, errFunc);
            
            
            System.Collections.IEnumerator __gen_ret = (System.Collections.IEnumerator)translator.GetObject(L, errFunc + 1, typeof(System.Collections.IEnumerator));
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
            
        }
        
        /// <summary>
        /// The single result is converted with GetDelegate&lt;CustomLoader&gt; instead of a plain
        /// object read, and is held in a local until after the trim.
        /// </summary>
        public XLua.LuaEnv.CustomLoader __Gen_Delegate_Imp40(System.Object p0)
        {
            
            
            IntPtr L = luaEnv.rawL;
            int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
            
            ObjectTranslator translator = luaEnv.translator;
            translator.PushAny(L, p0);
            
            
            
            
            PCall(L, 1, 1, errFunc);
            
            
            XLua.LuaEnv.CustomLoader __gen_ret = translator.GetDelegate<XLua.LuaEnv.CustomLoader>(L, errFunc + 1);
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
            
        }
        
        /// <summary>
        /// Handles a ref parameter: p0 goes in as the only argument and PCall asks for two results.
        /// The first, at errFunc + 1, is the returned byte array; the second, at errFunc + 2,
        /// overwrites p0. With errFunc 5, the bytes sit at 6 and the string at 7, and settop(4)
        /// clears both only after they are read.
        /// </summary>
        public System.Byte[] __Gen_Delegate_Imp41(ref System.String p0)
        {
            
            
            IntPtr L = luaEnv.rawL;
            int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
            
            
            
            LuaAPI.lua_pushstring(L, p0);
            
            
            
            PCall(L, 1, 2, errFunc);
            
            
            // Whatever the second Lua result converts to replaces the caller's string, even though
            // the return value is read next.
            p0 = LuaAPI.lua_tostring(L, errFunc + 2);
            System.Byte[] __gen_ret = LuaAPI.lua_tobytes(L, errFunc + 1);
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
            
        }
        
        /// <summary>
        /// Compares the requested type with each listed delegate type by exact equality, top to
        /// bottom, and wraps the first match around this instance. C# only lets a method back a
        /// delegate whose signature is compatible, which is why Action, UnityAction and
        /// GameManager.OnStartGameCallback all share __Gen_Delegate_Imp0. A derived delegate type,
        /// or one with different type arguments, does not match.
        /// </summary>
        public override Delegate GetDelegateByType(System.Type type)
        {
            
            { if (type == typeof(global::GameManager.OnStartGameCallback)) { return new global::GameManager.OnStartGameCallback(__Gen_Delegate_Imp0); } }
            { if (type == typeof(global::System.Action)) { return new global::System.Action(__Gen_Delegate_Imp0); } }
            { if (type == typeof(global::UnityEngine.Events.UnityAction)) { return new global::UnityEngine.Events.UnityAction(__Gen_Delegate_Imp0); } }
            { if (type == typeof(global::WJUtils.MoreGameButtonClickedCallbackDelegate)) { return new global::WJUtils.MoreGameButtonClickedCallbackDelegate(__Gen_Delegate_Imp0); } }
            { if (type == typeof(global::System.Func<System.Boolean>)) { return new global::System.Func<System.Boolean>(__Gen_Delegate_Imp5); } }
            { if (type == typeof(global::System.Action<System.Int32, System.Int32>)) { return new global::System.Action<System.Int32, System.Int32>(__Gen_Delegate_Imp6); } }
            { if (type == typeof(global::DG.Tweening.Core.DOSetter<UnityEngine.Vector3>)) { return new global::DG.Tweening.Core.DOSetter<UnityEngine.Vector3>(__Gen_Delegate_Imp7); } }
            { if (type == typeof(global::System.Action<System.Int32>)) { return new global::System.Action<System.Int32>(__Gen_Delegate_Imp8); } }
            { if (type == typeof(global::DG.Tweening.Core.DOSetter<System.Int32>)) { return new global::DG.Tweening.Core.DOSetter<System.Int32>(__Gen_Delegate_Imp8); } }
            { if (type == typeof(global::System.Action<System.Single, System.Single>)) { return new global::System.Action<System.Single, System.Single>(__Gen_Delegate_Imp9); } }
            { if (type == typeof(global::System.Action<XLua.LuaTable, System.Boolean>)) { return new global::System.Action<XLua.LuaTable, System.Boolean>(__Gen_Delegate_Imp10); } }
            { if (type == typeof(global::System.Action<UnityEngine.WWW>)) { return new global::System.Action<UnityEngine.WWW>(__Gen_Delegate_Imp11); } }
            { if (type == typeof(global::UnityEngine.Events.UnityAction<UnityEngine.Vector2>)) { return new global::UnityEngine.Events.UnityAction<UnityEngine.Vector2>(__Gen_Delegate_Imp12); } }
            { if (type == typeof(global::DG.Tweening.Core.DOSetter<UnityEngine.Vector2>)) { return new global::DG.Tweening.Core.DOSetter<UnityEngine.Vector2>(__Gen_Delegate_Imp12); } }
            { if (type == typeof(global::DG.Tweening.Core.DOGetter<System.Single>)) { return new global::DG.Tweening.Core.DOGetter<System.Single>(__Gen_Delegate_Imp13); } }
            { if (type == typeof(global::DG.Tweening.Core.DOGetter<System.Int32>)) { return new global::DG.Tweening.Core.DOGetter<System.Int32>(__Gen_Delegate_Imp14); } }
            { if (type == typeof(global::DG.Tweening.Core.DOGetter<UnityEngine.Color>)) { return new global::DG.Tweening.Core.DOGetter<UnityEngine.Color>(__Gen_Delegate_Imp15); } }
            { if (type == typeof(global::DG.Tweening.Core.DOGetter<UnityEngine.Vector2>)) { return new global::DG.Tweening.Core.DOGetter<UnityEngine.Vector2>(__Gen_Delegate_Imp16); } }
            { if (type == typeof(global::DG.Tweening.Core.DOGetter<UnityEngine.Vector3>)) { return new global::DG.Tweening.Core.DOGetter<UnityEngine.Vector3>(__Gen_Delegate_Imp17); } }
            { if (type == typeof(global::DG.Tweening.Core.DOSetter<System.Single>)) { return new global::DG.Tweening.Core.DOSetter<System.Single>(__Gen_Delegate_Imp18); } }
            { if (type == typeof(global::System.Action<System.Single>)) { return new global::System.Action<System.Single>(__Gen_Delegate_Imp18); } }
            { if (type == typeof(global::UnityEngine.Events.UnityAction<System.Single>)) { return new global::UnityEngine.Events.UnityAction<System.Single>(__Gen_Delegate_Imp18); } }
            { if (type == typeof(global::DG.Tweening.Core.DOSetter<UnityEngine.Color>)) { return new global::DG.Tweening.Core.DOSetter<UnityEngine.Color>(__Gen_Delegate_Imp19); } }
            { if (type == typeof(global::System.Action<System.Boolean>)) { return new global::System.Action<System.Boolean>(__Gen_Delegate_Imp23); } }
            { if (type == typeof(global::UnityEngine.Events.UnityAction<System.Boolean>)) { return new global::UnityEngine.Events.UnityAction<System.Boolean>(__Gen_Delegate_Imp23); } }
            { if (type == typeof(global::System.Action<XLua.LuaTable>)) { return new global::System.Action<XLua.LuaTable>(__Gen_Delegate_Imp24); } }
            { if (type == typeof(global::System.Action<XLua.LuaTable, UnityEngine.Collider>)) { return new global::System.Action<XLua.LuaTable, UnityEngine.Collider>(__Gen_Delegate_Imp26); } }
            { if (type == typeof(global::System.Action<AssetBundleBrowser.AssetBundlePacker.GameDownloader>)) { return new global::System.Action<AssetBundleBrowser.AssetBundlePacker.GameDownloader>(__Gen_Delegate_Imp29); } }
            { if (type == typeof(global::System.Action<System.String>)) { return new global::System.Action<System.String>(__Gen_Delegate_Imp34); } }
            { if (type == typeof(global::System.Action<System.Int32, System.Int32, System.Boolean>)) { return new global::System.Action<System.Int32, System.Int32, System.Boolean>(__Gen_Delegate_Imp35); } }
            
            // Reached when the type matches none of the checks above; for example, Func<int> or
            // Action<double> gets null here.
            return null;
        }
	}
	
}
