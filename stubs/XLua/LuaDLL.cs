// Stand-in for xLua's native layer (LuaDLL.Lua, the lua_*/luaL_* imports and xLua's own xlua_*
// C helpers), written over KeraLua's Lua 5.4 (the NuGet package ships the native library).
// C# functions never raise a Lua error themselves: a longjmp must not cross managed frames. They
// return the marker that luaL_error pushes (the dispatcher returns it also when a wrapper returns 0
// after luaL_error, which does not return in Lua), and the small Lua closure every C# function is
// wrapped in (see LuaEnv) raises the error from Lua.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text;

namespace XLua
{
    public enum LuaTypes
    {
        LUA_TNONE = -1,
        LUA_TNIL = 0,
        LUA_TBOOLEAN = 1,
        LUA_TLIGHTUSERDATA = 2,
        LUA_TNUMBER = 3,
        LUA_TSTRING = 4,
        LUA_TTABLE = 5,
        LUA_TFUNCTION = 6,
        LUA_TUSERDATA = 7,
        LUA_TTHREAD = 8,
    }

    public static class LuaIndexes
    {
        public static int LUA_REGISTRYINDEX = (int)KeraLua.LuaRegistry.Index;
    }
}

namespace XLua.LuaDLL
{
    public delegate int lua_CSFunction(IntPtr L);

    /// <summary>The Lua C API and xLua's C helpers as the glue calls them.</summary>
    public static class Lua
    {
        internal const int LUA_MULTRET = -1;
        // The light userdata that marks a pending error among a C# function's results.
        internal static readonly IntPtr ErrorMarker = new IntPtr(0x786c7561);
        internal const string WrapperKey = "xlua_csfunction_wrap";
        internal const string WrappedCacheKey = "xlua_csfunction_cache";
        internal const string GetTableKey = "xlua_pgettable";
        internal const string SetTableKey = "xlua_psettable";

        static readonly List<lua_CSFunction> functions = new List<lua_CSFunction>();
        static readonly Dictionary<lua_CSFunction, int> functionIds = new Dictionary<lua_CSFunction, int>();
        static readonly KeraLua.LuaFunction dispatcher = Dispatch;

        static KeraLua.Lua S(IntPtr L) => KeraLua.Lua.FromIntPtr(L);

        static int Dispatch(IntPtr L)
        {
            var f = functions[(int)S(L).ToInteger(KeraLua.Lua.UpValueIndex(1))];
            try
            {
                int results = f(L);
                bool raised = lua_gettop(L) >= 2 && lua_type(L, -2) == LuaTypes.LUA_TLIGHTUSERDATA && lua_touserdata(L, -2) == ErrorMarker;
                return raised ? 2 : results;
            }
            catch (Exception e)
            {
                return luaL_error(L, "c# exception:" + e);
            }
        }

        public static int lua_gettop(IntPtr L) => S(L).GetTop();
        public static void lua_settop(IntPtr L, int idx) => S(L).SetTop(idx);
        public static void lua_pop(IntPtr L, int n) => S(L).Pop(n);
        public static void lua_pushvalue(IntPtr L, int idx) => S(L).PushCopy(idx);
        public static void lua_remove(IntPtr L, int idx) => S(L).Remove(idx);
        public static void lua_insert(IntPtr L, int idx) => S(L).Insert(idx);
        public static int lua_absindex(IntPtr L, int idx) => S(L).AbsIndex(idx);

        public static LuaTypes lua_type(IntPtr L, int idx) => (LuaTypes)(int)S(L).Type(idx);
        public static bool lua_isnil(IntPtr L, int idx) => lua_type(L, idx) == LuaTypes.LUA_TNIL;
        public static bool lua_isfunction(IntPtr L, int idx) => lua_type(L, idx) == LuaTypes.LUA_TFUNCTION;
        public static bool lua_istable(IntPtr L, int idx) => lua_type(L, idx) == LuaTypes.LUA_TTABLE;
        public static bool lua_isinteger(IntPtr L, int idx) => S(L).IsInteger(idx);

        public static bool lua_toboolean(IntPtr L, int idx) => S(L).ToBoolean(idx);
        public static double lua_tonumber(IntPtr L, int idx) => S(L).ToNumber(idx);
        public static int xlua_tointeger(IntPtr L, int idx) => (int)S(L).ToInteger(idx);
        public static long lua_toint64(IntPtr L, int idx) => S(L).ToInteger(idx);
        public static IntPtr lua_touserdata(IntPtr L, int idx) => S(L).ToUserData(idx);

        public static byte[] lua_tobytes(IntPtr L, int idx)
        {
            var t = lua_type(L, idx);
            return t == LuaTypes.LUA_TSTRING || t == LuaTypes.LUA_TNUMBER ? S(L).ToBuffer(idx, false) : null;
        }

        public static string lua_tostring(IntPtr L, int idx)
        {
            var bytes = lua_tobytes(L, idx);
            return bytes == null ? null : Encoding.UTF8.GetString(bytes);
        }

        public static bool xlua_is_eq_str(IntPtr L, int idx, string str)
            => lua_type(L, idx) == LuaTypes.LUA_TSTRING && lua_tostring(L, idx) == str;

        public static void lua_pushnil(IntPtr L) => S(L).PushNil();
        public static void lua_pushboolean(IntPtr L, bool value) => S(L).PushBoolean(value);
        public static void lua_pushnumber(IntPtr L, double number) => S(L).PushNumber(number);
        public static void xlua_pushinteger(IntPtr L, int value) => S(L).PushInteger(value);
        public static void lua_pushint64(IntPtr L, long value) => S(L).PushInteger(value);
        public static void lua_pushlightuserdata(IntPtr L, IntPtr p) => S(L).PushLightUserData(p);

        public static void lua_pushstring(IntPtr L, string str)
        {
            if (str == null) lua_pushnil(L);
            else S(L).PushBuffer(Encoding.UTF8.GetBytes(str));
        }

        public static void lua_pushstring(IntPtr L, byte[] str)
        {
            if (str == null) lua_pushnil(L);
            else S(L).PushBuffer(str);
        }

        public static void xlua_pushasciistring(IntPtr L, string str) => lua_pushstring(L, str);

        public static void lua_newtable(IntPtr L) => S(L).NewTable();
        public static void lua_rawget(IntPtr L, int idx) => S(L).RawGet(idx);
        public static void lua_rawset(IntPtr L, int idx) => S(L).RawSet(idx);
        public static void xlua_rawgeti(IntPtr L, int idx, long n) => S(L).RawGetInteger(idx, n);
        public static void xlua_rawseti(IntPtr L, int idx, long n) => S(L).RawSetInteger(idx, n);
        public static bool lua_getmetatable(IntPtr L, int idx) => S(L).GetMetaTable(idx);
        public static void lua_setmetatable(IntPtr L, int idx) => S(L).SetMetaTable(idx);
        public static int lua_rawlen(IntPtr L, int idx) => S(L).RawLen(idx);

        public static int luaL_ref(IntPtr L) => S(L).Ref(KeraLua.LuaRegistry.Index);
        public static void lua_unref(IntPtr L, int reference) => S(L).Unref(KeraLua.LuaRegistry.Index, reference);
        public static void lua_getref(IntPtr L, int reference) => xlua_rawgeti(L, LuaIndexes.LUA_REGISTRYINDEX, reference);

        // Pushes the registry field name (a plain table kept by the runtime).
        internal static void xlua_getregistry(IntPtr L, string name)
        {
            lua_pushstring(L, name);
            lua_rawget(L, LuaIndexes.LUA_REGISTRYINDEX);
        }

        public static int luaL_loadbuffer(IntPtr L, string chunk, string chunkName)
            => (int)S(L).LoadBuffer(Encoding.UTF8.GetBytes(chunk), chunkName);

        public static int lua_pcall(IntPtr L, int nArgs, int nResults, int errfunc) => (int)S(L).PCall(nArgs, nResults, errfunc);

        // Calls a function that cannot raise an error (the runtime's own Lua helpers).
        internal static void lua_call(IntPtr L, int nArgs, int nResults) => S(L).Call(nArgs, nResults);

        /// <summary>Pushes the error handler and the referenced function; returns the handler's index.</summary>
        public static int pcall_prepare(IntPtr L, int errorFuncRef, int funcRef)
        {
            lua_getref(L, errorFuncRef);
            lua_getref(L, funcRef);
            return lua_gettop(L) - 1;
        }

        public static int load_error_func(IntPtr L, int reference)
        {
            lua_getref(L, reference);
            return lua_gettop(L);
        }

        /// <summary>Pushes table[key] for the table at idx and the key on top, in protected mode.</summary>
        public static int xlua_pgettable(IntPtr L, int idx)
        {
            int top = lua_gettop(L);
            idx = lua_absindex(L, idx);
            xlua_getregistry(L, GetTableKey);
            lua_pushvalue(L, idx);
            lua_pushvalue(L, top);
            lua_remove(L, top);
            return lua_pcall(L, 2, 1, 0);
        }

        /// <summary>table[key] = value for the table at idx and key, value on top, in protected mode.</summary>
        public static int xlua_psettable(IntPtr L, int idx)
        {
            int top = lua_gettop(L);
            idx = lua_absindex(L, idx);
            xlua_getregistry(L, SetTableKey);
            lua_pushvalue(L, idx);
            lua_pushvalue(L, top - 1);
            lua_pushvalue(L, top);
            lua_remove(L, top);
            lua_remove(L, top - 1);
            return lua_pcall(L, 3, 0, 0);
        }

        /// <summary>Leaves the error marker and the message as the function's results.</summary>
        public static int luaL_error(IntPtr L, string message)
        {
            lua_pushlightuserdata(L, ErrorMarker);
            lua_pushstring(L, message);
            return 2;
        }

        /// <summary>Pushes a C# function as a Lua function (wrapped so that luaL_error raises).</summary>
        public static void lua_pushstdcallcfunction(IntPtr L, lua_CSFunction function)
        {
            int id;
            lock (functions)
            {
                if (!functionIds.TryGetValue(function, out id))
                {
                    id = functions.Count;
                    functions.Add(function);
                    functionIds.Add(function, id);
                }
            }
            xlua_getregistry(L, WrappedCacheKey);
            xlua_rawgeti(L, -1, id);
            if (lua_isnil(L, -1))
            {
                lua_pop(L, 1);
                xlua_getregistry(L, WrapperKey);
                var s = S(L);
                s.PushInteger(id);
                s.PushCClosure(dispatcher, 1);
                lua_call(L, 1, 1);
                lua_pushvalue(L, -1);
                xlua_rawseti(L, -3, id);
            }
            lua_remove(L, -2);
        }

        // Object userdata: a block holding the object's index in the translator's pool.
        internal static void xlua_pushcsobj(IntPtr L, int key, int metaRef)
        {
            var ud = S(L).NewUserData(sizeof(int));
            Marshal.WriteInt32(ud, key);
            lua_getref(L, metaRef);
            lua_setmetatable(L, -2);
        }

        internal static int xlua_tocsobj_fast(IntPtr L, int idx)
        {
            if (lua_type(L, idx) != LuaTypes.LUA_TUSERDATA) return -1;
            return Marshal.ReadInt32(lua_touserdata(L, idx));
        }

        // The key of an object userdata made by xlua_pushcsobj, or -1 for any other value.
        internal static int xlua_tocsobj_safe(IntPtr L, int idx)
        {
            if (lua_type(L, idx) != LuaTypes.LUA_TUSERDATA || !lua_getmetatable(L, idx)) return -1;
            lua_pushlightuserdata(L, ErrorMarker);
            lua_rawget(L, -2);
            bool tagged = !lua_isnil(L, -1);
            lua_pop(L, 2);
            return tagged ? Marshal.ReadInt32(lua_touserdata(L, idx)) : -1;
        }
    }
}
