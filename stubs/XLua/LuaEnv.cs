// Stand-in for xLua's LuaEnv: one Lua 5.4 state (KeraLua) with its translator, the CS namespace
// table, the error handler and the initers that the generated register adds.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using LuaAPI = XLua.LuaDLL.Lua;

namespace XLua
{
    /// <summary>An error raised by Lua code, seen from C#.</summary>
    public class LuaException : Exception
    {
        public LuaException(string message) : base(message) { }
    }

    /// <summary>A Lua state and everything xLua keeps for it.</summary>
    public class LuaEnv : IDisposable
    {
        public const string CSHARP_NAMESPACE = "xlua_csharp_namespace";
        internal const string ObjIndexerKey = "xlua_gen_obj_indexer";
        internal const string ObjNewIndexerKey = "xlua_gen_obj_newindexer";
        internal const string ClsIndexerKey = "xlua_gen_cls_indexer";
        internal const string ClsNewIndexerKey = "xlua_gen_cls_newindexer";

        public delegate byte[] CustomLoader(ref string filepath);

        public static Func<LuaEnv, IntPtr, ObjectTranslator> CreateObjectTranslatorDelegate;
        public static Func<int, LuaEnv, DelegateBridgeBase> CreateDelegateBridgeDelegate;

        static readonly List<Action<LuaEnv, ObjectTranslator>> initers = new List<Action<LuaEnv, ObjectTranslator>>();

        // A reset is a new start of the app: the factories that XLuaEnvStarter installs go with it.
        static LuaEnv()
        {
            UnityEngine.EngineHost.Resetting += () => { CreateObjectTranslatorDelegate = null; CreateDelegateBridgeDelegate = null; };
        }

        public static void AddIniter(Action<LuaEnv, ObjectTranslator> initer)
        {
            initers.Add(initer);
        }

        // The C# functions and indexers of the runtime; the CS table resolves names through
        // import_type, and each C# function is wrapped so that its luaL_error raises a Lua error.
        const string initChunk = @"
local marker = ...
local rawget, rawset, setmetatable, error, select, tostring = rawget, rawset, setmetatable, error, select, tostring
local function check(...)
  if (...) == marker then error((select(2, ...)), 0) end
  return ...
end
local function wrap(f) return function(...) return check(f(...)) end end
local function gettable(t, k) return t[k] end
local function settable(t, k, v) t[k] = v end
local function setup(import_type, base_index)
  local function obj_indexer(methods, getters, csindexer, base, indexfuncs)
    local baseindex
    return function(obj, key)
      if methods ~= nil then local m = methods[key] if m ~= nil then return m end end
      if getters ~= nil then local g = getters[key] if g ~= nil then return g(obj) end end
      if csindexer ~= nil then local found, v = csindexer(obj, key) if found then return v end end
      if base ~= nil then baseindex = base_index(base, indexfuncs) base = nil end
      if baseindex ~= nil then return baseindex(obj, key) end
      return nil
    end
  end
  local function obj_newindexer(setters, csnewindexer, base, newindexfuncs)
    local basenewindex
    return function(obj, key, value)
      if setters ~= nil then local s = setters[key] if s ~= nil then s(obj, value) return end end
      if csnewindexer ~= nil and csnewindexer(obj, key, value) then return end
      if base ~= nil then basenewindex = base_index(base, newindexfuncs) base = nil end
      if basenewindex ~= nil then return basenewindex(obj, key, value) end
      error('cannot set ' .. tostring(key) .. ', no such field', 2)
    end
  end
  local function cls_indexer(getters, fields, csindexer, base, indexfuncs)
    local baseindex
    return function(cls, key)
      if getters ~= nil then local g = getters[key] if g ~= nil then return g() end end
      if fields ~= nil then local f = rawget(fields, key) if f ~= nil then return f end end
      if csindexer ~= nil then local found, v = csindexer(key) if found then return v end end
      if base ~= nil then baseindex = base_index(base, indexfuncs) base = nil end
      if baseindex ~= nil then return baseindex(cls, key) end
      return nil
    end
  end
  local function cls_newindexer(setters, csnewindexer, base, newindexfuncs)
    local basenewindex
    return function(cls, key, value)
      if setters ~= nil then local s = setters[key] if s ~= nil then s(value) return end end
      if csnewindexer ~= nil and csnewindexer(key, value) then return end
      if base ~= nil then basenewindex = base_index(base, newindexfuncs) base = nil end
      if basenewindex ~= nil then return basenewindex(cls, key, value) end
      error('no static field ' .. tostring(key), 2)
    end
  end
  local metatable = {}
  function metatable:__index(key)
    local fqn = rawget(self, '.fqn')
    fqn = ((fqn and fqn .. '.') or '') .. key
    local obj = import_type(fqn)
    if obj == nil then
      obj = { ['.fqn'] = fqn }
      setmetatable(obj, metatable)
    elseif obj == true then
      return rawget(self, key)
    end
    rawset(self, key, obj)
    return obj
  end
  CS = CS or {}
  setmetatable(CS, metatable)
  typeof = function(t) return t.UnderlyingSystemType end
  return CS, obj_indexer, obj_newindexer, cls_indexer, cls_newindexer
end
return wrap, gettable, settable, setup, debug.traceback
";

        KeraLua.Lua state;
        public IntPtr rawL;
        public ObjectTranslator translator;
        public int errorFuncRef;
        LuaTable global;
        readonly ConcurrentQueue<int> refQueue = new ConcurrentQueue<int>();

        public IntPtr L
        {
            get
            {
                if (rawL == IntPtr.Zero) throw new InvalidOperationException("this lua env had disposed!");
                return rawL;
            }
        }

        public LuaTable Global => global;

        public LuaEnv()
        {
            state = new KeraLua.Lua(true);
            rawL = state.Handle;
            var L = rawL;

            LuaAPI.luaL_loadbuffer(L, initChunk, "xlua_init");
            LuaAPI.lua_pushlightuserdata(L, LuaAPI.ErrorMarker);
            LuaAPI.lua_call(L, 1, 5);
            errorFuncRef = LuaAPI.luaL_ref(L);
            var setupRef = LuaAPI.luaL_ref(L);
            SetRegistry(L, LuaAPI.SetTableKey);
            SetRegistry(L, LuaAPI.GetTableKey);
            SetRegistry(L, LuaAPI.WrapperKey);
            LuaAPI.lua_newtable(L);
            SetRegistry(L, LuaAPI.WrappedCacheKey);

            translator = CreateObjectTranslatorDelegate != null ? CreateObjectTranslatorDelegate(this, rawL) : new ObjectTranslator(this, rawL);
            ObjectTranslatorPool.Instance.Add(rawL, translator);

            LuaAPI.lua_getref(L, setupRef);
            LuaAPI.lua_unref(L, setupRef);
            LuaAPI.lua_pushstdcallcfunction(L, translator.ImportType);
            LuaAPI.lua_pushstdcallcfunction(L, translator.BaseIndex);
            LuaAPI.lua_call(L, 2, 5);
            SetRegistry(L, ClsNewIndexerKey);
            SetRegistry(L, ClsIndexerKey);
            SetRegistry(L, ObjNewIndexerKey);
            SetRegistry(L, ObjIndexerKey);
            SetRegistry(L, CSHARP_NAMESPACE);

            translator.OpenLib(L);

            LuaAPI.xlua_rawgeti(L, LuaIndexes.LUA_REGISTRYINDEX, (long)KeraLua.LuaRegistryIndex.Globals);
            global = new LuaTable(LuaAPI.luaL_ref(L), this);

            foreach (var initer in initers.ToArray())
            {
                initer(this, translator);
            }
        }

        static void SetRegistry(IntPtr L, string key)
        {
            LuaAPI.lua_pushstring(L, key);
            LuaAPI.lua_insert(L, -2);
            LuaAPI.lua_rawset(L, LuaIndexes.LUA_REGISTRYINDEX);
        }

        /// <summary>Runs a chunk and returns its results.</summary>
        public object[] DoString(string chunk)
        {
            Tick();
            var L = this.L;
            int oldTop = LuaAPI.lua_gettop(L);
            int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
            // The chunk is always named "chunk" and runs in the global table here, whereas xLua's
            // DoString also takes a chunk name and an env table.
            if (LuaAPI.luaL_loadbuffer(L, chunk, "chunk") != 0) ThrowExceptionFromError(oldTop);
            if (LuaAPI.lua_pcall(L, 0, LuaAPI.LUA_MULTRET, errFunc) != 0) ThrowExceptionFromError(oldTop);
            LuaAPI.lua_remove(L, errFunc);
            return translator.popValues(L, oldTop);
        }

        /// <summary>Takes the error on top of the stack, resets the stack to oldTop and throws it.</summary>
        public void ThrowExceptionFromError(int oldTop)
        {
            object err = translator.GetObject(L, -1);
            LuaAPI.lua_settop(L, oldTop);
            if (err is Exception ex) throw ex;
            throw new LuaException(err == null ? "Unknown Lua Error" : err.ToString());
        }

        // References released by LuaBase finalizers run on another thread: freed on the next Tick.
        internal void equeueGCAction(int reference)
        {
            refQueue.Enqueue(reference);
        }

        public void Tick()
        {
            if (rawL == IntPtr.Zero) return;
            while (refQueue.TryDequeue(out var reference))
            {
                translator.ReleaseLuaBase(rawL, reference);
            }
        }

        public void Dispose()
        {
            if (rawL == IntPtr.Zero) return;
            // No check is made for delegate bridges that are still alive, unlike xLua, whose
            // Dispose throws InvalidOperationException when any remain.
            ObjectTranslatorPool.Instance.Remove(rawL);
            state.Close();
            state = null;
            rawL = IntPtr.Zero;
        }
    }
}
