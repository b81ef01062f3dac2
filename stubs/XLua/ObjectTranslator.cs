// Stand-in for xLua's ObjectTranslator and ObjectTranslatorPool: C# objects live in a pool and
// reach Lua as userdata holding their index, with one metatable per type (from the type's
// generated wrapper, registered lazily through DelayWrapLoader, else from reflection); Lua values
// come back as C# values, delegates (DelegateBridge), LuaTable/LuaFunction or interface bridges.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Runtime.CompilerServices;
using LuaAPI = XLua.LuaDLL.Lua;
using LuaCSFunction = XLua.LuaDLL.lua_CSFunction;

namespace XLua
{
    /// <summary>The translator of each Lua state (and its coroutines).</summary>
    public class ObjectTranslatorPool
    {
        public static ObjectTranslatorPool Instance { get; } = new ObjectTranslatorPool();

        readonly Dictionary<IntPtr, ObjectTranslator> translators = new Dictionary<IntPtr, ObjectTranslator>();

        public void Add(IntPtr L, ObjectTranslator translator) => translators[L] = translator;

        public void Remove(IntPtr L) => translators.Remove(L);

        public ObjectTranslator Find(IntPtr L)
        {
            if (translators.TryGetValue(L, out var translator)) return translator;
            LuaAPI.xlua_rawgeti(L, LuaIndexes.LUA_REGISTRYINDEX, (long)KeraLua.LuaRegistryIndex.MainThread);
            var main = KeraLua.Lua.FromIntPtr(L).ToThread(-1).Handle;
            LuaAPI.lua_pop(L, 1);
            translators.TryGetValue(main, out translator);
            return translator;
        }
    }

    /// <summary>Moves values between C# and one Lua state.</summary>
    public class ObjectTranslator
    {
        internal const string LuaIndexsFieldName = "LuaIndexs";
        internal const string LuaNewIndexsFieldName = "LuaNewIndexs";
        internal const string LuaClassIndexsFieldName = "LuaClassIndexs";
        internal const string LuaClassNewIndexsFieldName = "LuaClassNewIndexs";

        sealed class ReferenceComparer : IEqualityComparer<object>
        {
            public new bool Equals(object x, object y) => ReferenceEquals(x, y);
            public int GetHashCode(object obj) => RuntimeHelpers.GetHashCode(obj);
        }

        internal readonly LuaEnv luaEnv;
        readonly List<object> objects = new List<object>();
        readonly Stack<int> freeSlots = new Stack<int>();
        readonly Dictionary<object, int> reverseMap = new Dictionary<object, int>(new ReferenceComparer());
        readonly Dictionary<object, int> enumMap = new Dictionary<object, int>();
        readonly Dictionary<Type, int> typeIdMap = new Dictionary<Type, int>();
        readonly Dictionary<Type, Action<IntPtr>> delayWrap = new Dictionary<Type, Action<IntPtr>>();
        readonly HashSet<Type> loadedTypes = new HashSet<Type>();
        readonly Dictionary<Type, Func<int, LuaEnv, LuaBase>> interfaceBridgeCreators = new Dictionary<Type, Func<int, LuaEnv, LuaBase>>();
        readonly Dictionary<int, WeakReference> delegateBridges = new Dictionary<int, WeakReference>();
        readonly Dictionary<string, Type> foundTypes = new Dictionary<string, Type>();
        int cacheRef, enumCacheRef, arrayMetaRef, delegateMetaRef;

        public ObjectTranslator(LuaEnv luaenv, IntPtr L)
        {
            // L goes unused in this stub, and the weak cache table is built later by OpenLib,
            // whereas xLua's constructor builds that cache table itself.
            luaEnv = luaenv;
        }

        // Registry tables and the shared array and delegate metatables.
        internal void OpenLib(IntPtr L)
        {
            foreach (var name in new[] { LuaIndexsFieldName, LuaNewIndexsFieldName, LuaClassIndexsFieldName, LuaClassNewIndexsFieldName })
            {
                LuaAPI.lua_pushstring(L, name);
                LuaAPI.lua_newtable(L);
                LuaAPI.lua_rawset(L, LuaIndexes.LUA_REGISTRYINDEX);
            }
            LuaAPI.lua_newtable(L);
            LuaAPI.lua_newtable(L);
            LuaAPI.lua_pushstring(L, "__mode");
            LuaAPI.lua_pushstring(L, "v");
            LuaAPI.lua_rawset(L, -3);
            LuaAPI.lua_setmetatable(L, -2);
            cacheRef = LuaAPI.luaL_ref(L);
            LuaAPI.lua_newtable(L);
            enumCacheRef = LuaAPI.luaL_ref(L);

            arrayMetaRef = NewCommonMeta(L, new Dictionary<string, LuaCSFunction>
            {
                { "__index", ArrayIndexer }, { "__newindex", ArrayNewIndexer }, { "__len", ArrayLength },
            });
            delegateMetaRef = NewCommonMeta(L, new Dictionary<string, LuaCSFunction> { { "__call", DelegateCall } });
        }

        int NewCommonMeta(IntPtr L, Dictionary<string, LuaCSFunction> functions)
        {
            LuaAPI.lua_newtable(L);
            LuaAPI.lua_pushlightuserdata(L, LuaAPI.ErrorMarker);
            LuaAPI.lua_pushnumber(L, 1);
            LuaAPI.lua_rawset(L, -3);
            functions["__gc"] = GcMeta;
            functions["__tostring"] = ToStringMeta;
            foreach (var f in functions)
            {
                LuaAPI.lua_pushstring(L, f.Key);
                LuaAPI.lua_pushstdcallcfunction(L, f.Value);
                LuaAPI.lua_rawset(L, -3);
            }
            return LuaAPI.luaL_ref(L);
        }

        // ---- types and wrappers ----

        public void DelayWrapLoader(Type type, Action<IntPtr> loader)
        {
            delayWrap[type] = loader;
        }

        public void AddInterfaceBridgeCreator(Type type, Func<int, LuaEnv, LuaBase> creator)
        {
            interfaceBridgeCreators[type] = creator;
        }

        internal Type FindType(string className)
        {
            if (foundTypes.TryGetValue(className, out var found)) return found;
            // Only namespace tables import by name: a nested type is reached through its declaring
            // type's class table, where TryDelayWrapLoader puts it.
            Type type = null;
            foreach (var assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                type = assembly.GetType(className);
                if (type != null) break;
            }
            foundTypes[className] = type;
            return type;
        }

        public int GetTypeId(IntPtr L, Type type)
        {
            if (typeIdMap.TryGetValue(type, out var typeId)) return typeId;
            if (type.IsArray) return arrayMetaRef;
            if (typeof(Delegate).IsAssignableFrom(type)) return delegateMetaRef;
            TryDelayWrapLoader(L, type);
            if (typeIdMap.TryGetValue(type, out typeId)) return typeId;
            throw new Exception("Fatal: can not load metatable of type:" + type);
        }

        // Runs the type's registration once: its generated __Register, else the reflection wrap;
        // then registers its public nested types under its class table.
        void TryDelayWrapLoader(IntPtr L, Type type)
        {
            if (!loadedTypes.Add(type)) return;
            int top = LuaAPI.lua_gettop(L);
            if (delayWrap.TryGetValue(type, out var loader))
            {
                delayWrap.Remove(type);
                loader(L);
            }
            else
            {
                Utils.ReflectionWrap(L, type);
            }
            if (top != LuaAPI.lua_gettop(L)) throw new Exception("top change, before:" + top + ", after:" + LuaAPI.lua_gettop(L));
            foreach (var nested in type.GetNestedTypes(BindingFlags.Public))
            {
                if (!nested.IsGenericTypeDefinition) GetTypeId(L, nested);
            }
        }

        // Called by Utils.BeginObjectRegister with the new metatable on top.
        internal void RegisterTypeMeta(IntPtr L, Type type)
        {
            if (typeIdMap.ContainsKey(type)) return;
            LuaAPI.lua_pushvalue(L, -1);
            typeIdMap[type] = LuaAPI.luaL_ref(L);
        }

        internal int ImportType(IntPtr L)
        {
            var type = FindType(LuaAPI.lua_tostring(L, 1));
            if (type == null)
            {
                LuaAPI.lua_pushnil(L);
                return 1;
            }
            GetTypeId(L, type);
            LuaAPI.lua_pushboolean(L, true);
            return 1;
        }

        // (base Type, index function table) -> the index function of the nearest registered ancestor.
        internal int BaseIndex(IntPtr L)
        {
            var type = (Type)FastGetCSObj(L, 1);
            GetTypeId(L, type);
            LuaAPI.lua_pushvalue(L, 1);
            LuaAPI.lua_rawget(L, 2);
            return 1;
        }

        // ---- objects ----

        int AddObject(object obj)
        {
            int index;
            if (freeSlots.Count > 0)
            {
                index = freeSlots.Pop();
                objects[index] = obj;
            }
            else
            {
                index = objects.Count;
                objects.Add(obj);
            }
            return index;
        }

        object GetPooled(int index) => index >= 0 && index < objects.Count ? objects[index] : null;

        public object FastGetCSObj(IntPtr L, int index) => GetPooled(LuaAPI.xlua_tocsobj_fast(L, index));

        public object SafeGetCSObj(IntPtr L, int index) => GetPooled(LuaAPI.xlua_tocsobj_safe(L, index));

        internal int GcMeta(IntPtr L)
        {
            int index = LuaAPI.xlua_tocsobj_safe(L, 1);
            var obj = GetPooled(index);
            if (obj == null) return 0;
            if (reverseMap.TryGetValue(obj, out var current) && current == index) reverseMap.Remove(obj);
            objects[index] = null;
            freeSlots.Push(index);
            return 0;
        }

        internal int ToStringMeta(IntPtr L)
        {
            var obj = SafeGetCSObj(L, 1);
            LuaAPI.lua_pushstring(L, obj == null ? "null" : obj.ToString() + ": " + obj.GetHashCode());
            return 1;
        }

        bool TryGetCached(IntPtr L, int cache, int index)
        {
            LuaAPI.lua_getref(L, cache);
            LuaAPI.xlua_rawgeti(L, -1, index);
            LuaAPI.lua_remove(L, -2);
            if (!LuaAPI.lua_isnil(L, -1)) return true;
            LuaAPI.lua_pop(L, 1);
            return false;
        }

        public void Push(IntPtr L, object o)
        {
            if (o == null)
            {
                LuaAPI.lua_pushnil(L);
                return;
            }
            var type = o.GetType();
            if (type.IsPrimitive || o is string || o is byte[] || o is LuaBase || o is LuaCSFunction)
            {
                PushAny(L, o);
                return;
            }
            // A delegate made of a Lua function goes back as that function.
            if (o is Delegate d && d.Target is DelegateBridgeBase bridge)
            {
                bridge.push(L);
                return;
            }
            bool isEnum = type.IsEnum;
            bool needCache = !type.IsValueType || isEnum;
            if (needCache)
            {
                if ((isEnum ? enumMap : reverseMap).TryGetValue(o, out var cached) && TryGetCached(L, isEnum ? enumCacheRef : cacheRef, cached)) return;
            }
            int typeId = GetTypeId(L, type);
            int index = AddObject(o);
            LuaAPI.xlua_pushcsobj(L, index, typeId);
            if (!needCache) return;
            if (isEnum) enumMap[o] = index;
            else reverseMap[o] = index;
            LuaAPI.lua_getref(L, isEnum ? enumCacheRef : cacheRef);
            LuaAPI.lua_pushvalue(L, -2);
            LuaAPI.xlua_rawseti(L, -2, index);
            LuaAPI.lua_pop(L, 1);
        }

        public void PushAny(IntPtr L, object o)
        {
            switch (o)
            {
                case null: LuaAPI.lua_pushnil(L); break;
                case string s: LuaAPI.lua_pushstring(L, s); break;
                case byte[] bytes: LuaAPI.lua_pushstring(L, bytes); break;
                case bool b: LuaAPI.lua_pushboolean(L, b); break;
                case float _: case double _: LuaAPI.lua_pushnumber(L, Convert.ToDouble(o)); break;
                case LuaBase luaBase: luaBase.push(L); break;
                case LuaCSFunction function: LuaAPI.lua_pushstdcallcfunction(L, function); break;
                case IntPtr p: LuaAPI.lua_pushlightuserdata(L, p); break;
                case char c: LuaAPI.lua_pushint64(L, c); break;
                default:
                    if (o.GetType().IsPrimitive) LuaAPI.lua_pushint64(L, Convert.ToInt64(o));
                    else Push(L, o);
                    break;
            }
        }

        // Values above oldTop, as C# values; the stack is reset to oldTop.
        internal object[] popValues(IntPtr L, int oldTop)
        {
            int top = LuaAPI.lua_gettop(L);
            var values = new object[top - oldTop];
            for (int i = oldTop + 1; i <= top; i++) values[i - oldTop - 1] = GetObject(L, i);
            LuaAPI.lua_settop(L, oldTop);
            return values;
        }

        internal void ReleaseLuaBase(IntPtr L, int reference)
        {
            LuaAPI.lua_getref(L, reference);
            // This stub treats a reference as a delegate's when its value is a Lua function, while
            // xLua is told by the queued GC action whether it belonged to a delegate.
            if (LuaAPI.lua_isfunction(L, -1))
            {
                LuaAPI.lua_pushnil(L);
                LuaAPI.lua_rawset(L, LuaIndexes.LUA_REGISTRYINDEX);
                delegateBridges.Remove(reference);
            }
            else
            {
                LuaAPI.lua_pop(L, 1);
            }
            LuaAPI.lua_unref(L, reference);
        }

        // ---- Lua to C# ----

        public object GetObject(IntPtr L, int index) => GetObject(L, index, typeof(object));

        public object GetObject(IntPtr L, int index, Type type)
        {
            index = LuaAPI.lua_absindex(L, index);
            switch (LuaAPI.lua_type(L, index))
            {
                case LuaTypes.LUA_TNONE:
                case LuaTypes.LUA_TNIL:
                    return null;
                case LuaTypes.LUA_TBOOLEAN:
                    return LuaAPI.lua_toboolean(L, index);
                case LuaTypes.LUA_TNUMBER:
                    return ToNumber(L, index, type);
                case LuaTypes.LUA_TSTRING:
                    if (type == typeof(byte[])) return LuaAPI.lua_tobytes(L, index);
                    if (type == typeof(char)) return LuaAPI.lua_tostring(L, index)[0];
                    return LuaAPI.lua_tostring(L, index);
                case LuaTypes.LUA_TLIGHTUSERDATA:
                    return LuaAPI.lua_touserdata(L, index);
                case LuaTypes.LUA_TUSERDATA:
                    return SafeGetCSObj(L, index);
                case LuaTypes.LUA_TFUNCTION:
                    if (typeof(Delegate).IsAssignableFrom(type) && type != typeof(Delegate)) return CreateDelegateBridge(L, type, index);
                    return new LuaFunction(Ref(L, index), luaEnv);
                case LuaTypes.LUA_TTABLE:
                    return TableTo(L, index, type);
                default:
                    return null;
            }
        }

        int Ref(IntPtr L, int index)
        {
            LuaAPI.lua_pushvalue(L, index);
            return LuaAPI.luaL_ref(L);
        }

        static object ToNumber(IntPtr L, int index, Type type)
        {
            var target = Nullable.GetUnderlyingType(type) ?? type;
            if (target.IsEnum) return Enum.ToObject(target, LuaAPI.lua_toint64(L, index));
            if (target.IsPrimitive && target != typeof(bool) && target != typeof(IntPtr))
            {
                return LuaAPI.lua_isinteger(L, index) && target != typeof(float) && target != typeof(double)
                    ? Convert.ChangeType(LuaAPI.lua_toint64(L, index), target)
                    : Convert.ChangeType(LuaAPI.lua_tonumber(L, index), target);
            }
            if (target == typeof(string)) return LuaAPI.lua_tostring(L, index);
            if (LuaAPI.lua_isinteger(L, index))
            {
                long l = LuaAPI.lua_toint64(L, index);
                return l >= int.MinValue && l <= int.MaxValue ? (object)(int)l : l;
            }
            return LuaAPI.lua_tonumber(L, index);
        }

        // A table as LuaTable, as an interface bridge, or copied into an array, list or struct.
        object TableTo(IntPtr L, int index, Type type)
        {
            if (interfaceBridgeCreators.TryGetValue(type, out var creator)) return creator(Ref(L, index), luaEnv);
            if (type.IsArray || (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>)))
            {
                var elementType = type.IsArray ? type.GetElementType() : type.GetGenericArguments()[0];
                int n = LuaAPI.lua_rawlen(L, index);
                var array = Array.CreateInstance(elementType, n);
                for (int i = 0; i < n; i++)
                {
                    LuaAPI.xlua_rawgeti(L, index, i + 1);
                    array.SetValue(GetObject(L, -1, elementType), i);
                    LuaAPI.lua_pop(L, 1);
                }
                return type.IsArray ? array : Activator.CreateInstance(type, array);
            }
            if (type != typeof(object) && !type.IsInterface && !type.IsAbstract && !typeof(LuaBase).IsAssignableFrom(type)
                && !typeof(UnityEngine.Object).IsAssignableFrom(type) && (type.IsValueType || type.GetConstructor(Type.EmptyTypes) != null))
            {
                var obj = Activator.CreateInstance(type);
                foreach (var field in type.GetFields(BindingFlags.Public | BindingFlags.Instance))
                {
                    LuaAPI.lua_pushstring(L, field.Name);
                    LuaAPI.lua_rawget(L, index);
                    if (!LuaAPI.lua_isnil(L, -1)) field.SetValue(obj, GetObject(L, -1, field.FieldType));
                    LuaAPI.lua_pop(L, 1);
                }
                return obj;
            }
            return new LuaTable(Ref(L, index), luaEnv);
        }

        public bool Assignable<T>(IntPtr L, int index) => Assignable(L, index, typeof(T));

        public bool Assignable(IntPtr L, int index, Type type)
        {
            if (type == typeof(object)) return true;
            var target = Nullable.GetUnderlyingType(type) ?? type;
            switch (LuaAPI.lua_type(L, index))
            {
                case LuaTypes.LUA_TNONE:
                case LuaTypes.LUA_TNIL:
                    return !type.IsValueType || target != type;
                case LuaTypes.LUA_TBOOLEAN:
                    return target == typeof(bool);
                case LuaTypes.LUA_TNUMBER:
                    return (target.IsPrimitive && target != typeof(bool) && target != typeof(IntPtr)) || target.IsEnum;
                case LuaTypes.LUA_TSTRING:
                    return target == typeof(string) || target == typeof(byte[]);
                case LuaTypes.LUA_TLIGHTUSERDATA:
                    return target == typeof(IntPtr);
                case LuaTypes.LUA_TFUNCTION:
                    return typeof(Delegate).IsAssignableFrom(target) || target == typeof(LuaFunction);
                case LuaTypes.LUA_TTABLE:
                    return target == typeof(LuaTable) || interfaceBridgeCreators.ContainsKey(target) || target.IsArray
                        || (target.IsGenericType && target.GetGenericTypeDefinition() == typeof(List<>))
                        || (!target.IsInterface && !target.IsAbstract && !typeof(UnityEngine.Object).IsAssignableFrom(target)
                            && !typeof(Delegate).IsAssignableFrom(target) && target != typeof(string)
                            && (target.IsValueType || target.GetConstructor(Type.EmptyTypes) != null));
                case LuaTypes.LUA_TUSERDATA:
                    var obj = SafeGetCSObj(L, index);
                    return obj != null && target.IsInstanceOfType(obj);
                default:
                    return false;
            }
        }

        public void Get<T>(IntPtr L, int index, out T val)
        {
            var obj = GetObject(L, index, typeof(T));
            val = obj == null ? default : (T)obj;
        }

        public T[] GetParams<T>(IntPtr L, int index)
        {
            int top = LuaAPI.lua_gettop(L);
            if (top < index) return new T[0];
            var values = new T[top - index + 1];
            for (int i = index; i <= top; i++) Get(L, i, out values[i - index]);
            return values;
        }

        public T GetDelegate<T>(IntPtr L, int index) where T : class
        {
            if (LuaAPI.lua_isfunction(L, index)) return CreateDelegateBridge(L, typeof(T), index) as T;
            if (LuaAPI.lua_type(L, index) == LuaTypes.LUA_TUSERDATA) return (T)SafeGetCSObj(L, index);
            return null;
        }

        // One bridge per Lua function (the registry maps the function to its reference), one
        // delegate per bridge and delegate type.
        object CreateDelegateBridge(IntPtr L, Type delegateType, int index)
        {
            index = LuaAPI.lua_absindex(L, index);
            LuaAPI.lua_pushvalue(L, index);
            LuaAPI.lua_rawget(L, LuaIndexes.LUA_REGISTRYINDEX);
            int known = LuaAPI.lua_isnil(L, -1) ? -1 : LuaAPI.xlua_tointeger(L, -1);
            LuaAPI.lua_pop(L, 1);
            if (known >= 0 && delegateBridges.TryGetValue(known, out var weak) && weak.Target is DelegateBridgeBase existing)
            {
                return existing.TryGetDelegate(delegateType, out var found) ? found : AddDelegate(existing, delegateType);
            }
            int reference = Ref(L, index);
            LuaAPI.lua_pushvalue(L, index);
            LuaAPI.xlua_pushinteger(L, reference);
            LuaAPI.lua_rawset(L, LuaIndexes.LUA_REGISTRYINDEX);
            var bridge = LuaEnv.CreateDelegateBridgeDelegate != null ? LuaEnv.CreateDelegateBridgeDelegate(reference, luaEnv) : new DelegateBridge(reference, luaEnv);
            delegateBridges[reference] = new WeakReference(bridge);
            return AddDelegate(bridge, delegateType);
        }

        static Delegate AddDelegate(DelegateBridgeBase bridge, Type delegateType)
        {
            var d = bridge.GetDelegateByType(delegateType) ?? GenericDelegate(bridge, delegateType);
            bridge.AddDelegate(delegateType, d);
            return d;
        }

        // A delegate type with no generated adapter calls the Lua function through InvokeLua.
        static Delegate GenericDelegate(DelegateBridgeBase bridge, Type delegateType)
        {
            var invoke = delegateType.GetMethod("Invoke");
            var parameters = invoke.GetParameters().Select(p => Expression.Parameter(p.ParameterType, p.Name)).ToArray();
            if (parameters.Any(p => p.IsByRef)) throw new InvalidCastException("This type must add to CSharpCallLua: " + delegateType);
            var args = Expression.NewArrayInit(typeof(object), parameters.Select(p => Expression.Convert(p, typeof(object))));
            Expression call = Expression.Call(Expression.Constant(bridge), typeof(DelegateBridgeBase).GetMethod(nameof(DelegateBridgeBase.InvokeLua)),
                args, Expression.Constant(invoke.ReturnType, typeof(Type)));
            if (invoke.ReturnType != typeof(void)) call = Expression.Convert(call, invoke.ReturnType);
            return Expression.Lambda(delegateType, call, parameters).Compile();
        }

        // ---- arrays and delegates pushed to Lua ----

        int ArrayIndexer(IntPtr L)
        {
            var array = (Array)FastGetCSObj(L, 1);
            if (LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TSTRING)
            {
                if (LuaAPI.lua_tostring(L, 2) != "Length") return 0;
                LuaAPI.xlua_pushinteger(L, array.Length);
                return 1;
            }
            int i = LuaAPI.xlua_tointeger(L, 2);
            if (i < 0 || i >= array.Length) return LuaAPI.luaL_error(L, "index out of range! i =" + i + ", array.Length=" + array.Length);
            var type = array.GetType();
            if (InternalGlobals.genTryArrayGetPtr != null && InternalGlobals.genTryArrayGetPtr(type, L, this, array, i)) return 1;
            PushAny(L, array.GetValue(i));
            return 1;
        }

        int ArrayNewIndexer(IntPtr L)
        {
            var array = (Array)FastGetCSObj(L, 1);
            int i = LuaAPI.xlua_tointeger(L, 2);
            if (i < 0 || i >= array.Length) return LuaAPI.luaL_error(L, "index out of range! i =" + i + ", array.Length=" + array.Length);
            var type = array.GetType();
            if (InternalGlobals.genTryArraySetPtr != null && InternalGlobals.genTryArraySetPtr(type, L, this, array, i, 3)) return 0;
            var elementType = type.GetElementType();
            if (!Assignable(L, 3, elementType)) return LuaAPI.luaL_error(L, "type mismatch for array element of " + type);
            array.SetValue(GetObject(L, 3, elementType), i);
            return 0;
        }

        int ArrayLength(IntPtr L)
        {
            LuaAPI.xlua_pushinteger(L, ((Array)FastGetCSObj(L, 1)).Length);
            return 1;
        }

        int DelegateCall(IntPtr L)
        {
            var d = (Delegate)FastGetCSObj(L, 1);
            return Utils.CallMethod(L, this, d.GetType().GetMethod("Invoke"), d, 2);
        }
    }
}
