// Stand-in for xLua's references to Lua values (LuaBase, LuaTable, LuaFunction), its delegate
// bridges (a Lua function seen as C# delegates), InternalGlobals (what the generated glue hands
// the runtime: extension methods, array fast paths) and MonoPInvokeCallbackAttribute.
using System;
using System.Collections.Generic;
using LuaAPI = XLua.LuaDLL.Lua;

namespace XLua
{
    /// <summary>A registry reference to a Lua value.</summary>
    public abstract class LuaBase : IDisposable
    {
        protected bool disposed;
        protected readonly int luaReference;
        protected readonly LuaEnv luaEnv;

        protected LuaBase(int reference, LuaEnv luaenv)
        {
            luaReference = reference;
            luaEnv = luaenv;
        }

        ~LuaBase()
        {
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        public virtual void Dispose(bool disposeManagedResources)
        {
            if (disposed) return;
            disposed = true;
            // An explicit Dispose also only queues the reference for the environment to release
            // later; xLua releases it at once on an explicit Dispose and queues it only from the
            // finalizer.
            if (luaEnv.rawL != IntPtr.Zero) luaEnv.equeueGCAction(luaReference);
        }

        public virtual void push(IntPtr L)
        {
            LuaAPI.lua_getref(L, luaReference);
        }
    }

    /// <summary>A Lua table.</summary>
    public class LuaTable : LuaBase
    {
        public LuaTable(int reference, LuaEnv luaenv) : base(reference, luaenv) { }

        public TValue Get<TValue>(string key)
        {
            var L = luaEnv.L;
            int oldTop = LuaAPI.lua_gettop(L);
            push(L);
            LuaAPI.lua_pushstring(L, key);
            if (LuaAPI.xlua_pgettable(L, -2) != 0) luaEnv.ThrowExceptionFromError(oldTop);
            try
            {
                if (!LuaAPI.lua_isnil(L, -1) && !luaEnv.translator.Assignable<TValue>(L, -1))
                    throw new InvalidCastException(typeof(TValue) + " expected");
                luaEnv.translator.Get(L, -1, out TValue value);
                return value;
            }
            finally
            {
                LuaAPI.lua_settop(L, oldTop);
            }
        }

        public void Set<TKey, TValue>(TKey key, TValue value)
        {
            var L = luaEnv.L;
            int oldTop = LuaAPI.lua_gettop(L);
            push(L);
            luaEnv.translator.PushAny(L, key);
            luaEnv.translator.PushAny(L, value);
            if (LuaAPI.xlua_psettable(L, -3) != 0) luaEnv.ThrowExceptionFromError(oldTop);
            LuaAPI.lua_settop(L, oldTop);
        }
    }

    /// <summary>A Lua function.</summary>
    public class LuaFunction : LuaBase
    {
        /// <summary>
        /// Holds only the reference: this stub has none of xLua's Call, Action or Func members.
        /// </summary>
        public LuaFunction(int reference, LuaEnv luaenv) : base(reference, luaenv) { }
    }

    /// <summary>A Lua function and the delegates made of it.</summary>
    public abstract class DelegateBridgeBase : LuaBase
    {
        protected int errorFuncRef;
        readonly Dictionary<Type, Delegate> delegates = new Dictionary<Type, Delegate>();

        protected DelegateBridgeBase(int reference, LuaEnv luaenv) : base(reference, luaenv)
        {
            errorFuncRef = luaenv.errorFuncRef;
        }

        public bool TryGetDelegate(Type key, out Delegate value) => delegates.TryGetValue(key, out value);

        public void AddDelegate(Type key, Delegate value) => delegates[key] = value;

        public virtual Delegate GetDelegateByType(Type type) => null;

        /// <summary>Calls the function with the arguments; its first result as returnType.</summary>
        public object InvokeLua(object[] args, Type returnType)
        {
            var L = luaEnv.L;
            int oldTop = LuaAPI.lua_gettop(L);
            int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
            foreach (var arg in args) luaEnv.translator.PushAny(L, arg);
            if (LuaAPI.lua_pcall(L, args.Length, 1, errFunc) != 0) luaEnv.ThrowExceptionFromError(oldTop);
            object ret = null;
            if (returnType != typeof(void))
            {
                ret = luaEnv.translator.GetObject(L, errFunc + 1, returnType);
                if (ret == null && returnType.IsValueType) ret = Activator.CreateInstance(returnType);
            }
            LuaAPI.lua_settop(L, oldTop);
            return ret;
        }
    }

    /// <summary>The bridge the generated adapters (DelegateBridge partial in xLua) build on.</summary>
    public class DelegateBridge : DelegateBridgeBase
    {
        public static bool Gen_Flag = false;

        public DelegateBridge(int reference, LuaEnv luaenv) : base(reference, luaenv) { }

        public void PCall(IntPtr L, int nArgs, int nResults, int errFunc)
        {
            if (LuaAPI.lua_pcall(L, nArgs, nResults, errFunc) != 0) luaEnv.ThrowExceptionFromError(errFunc - 1);
        }
    }

    public delegate bool TryArrayGet(Type type, IntPtr L, ObjectTranslator translator, object obj, int index);
    public delegate bool TryArraySet(Type type, IntPtr L, ObjectTranslator translator, object obj, int array_idx, int obj_idx);

    /// <summary>What the generated glue hands the runtime.</summary>
    public class InternalGlobals
    {
        public static Dictionary<Type, IEnumerable<System.Reflection.MethodInfo>> extensionMethodMap;
        public static TryArrayGet genTryArrayGetPtr;
        public static TryArraySet genTryArraySetPtr;
    }

    /// <summary>Marks a static method handed to native code (needed by Unity's AOT builds).</summary>
    [AttributeUsage(AttributeTargets.Method)]
    public class MonoPInvokeCallbackAttribute : Attribute
    {
        public MonoPInvokeCallbackAttribute(Type type) { }
    }
}
