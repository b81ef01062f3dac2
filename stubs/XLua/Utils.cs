// Stand-in for xLua's Utils: the registration calls of the generated wrappers (object metatable
// with methods, getters and setters; class table under CS.<full name> with its static members and
// constructor), and the reflection wrap that serves a type without a generated wrapper.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using LuaAPI = XLua.LuaDLL.Lua;
using LuaCSFunction = XLua.LuaDLL.lua_CSFunction;

namespace XLua
{
    /// <summary>Registration helpers used by the generated wrappers.</summary>
    public static partial class Utils
    {
        public const int OBJ_META_IDX = -4;
        public const int METHOD_IDX = -3;
        public const int GETTER_IDX = -2;
        public const int SETTER_IDX = -1;

        public const int CLS_IDX = -4;
        public const int CLS_META_IDX = -3;
        public const int CLS_GETTER_IDX = -2;
        public const int CLS_SETTER_IDX = -1;

        static int abs_idx(int top, int idx) => idx > 0 ? idx : top + idx + 1;

        // Leaves [meta, methods, getters, setters] on the stack.
        public static void BeginObjectRegister(Type type, IntPtr L, ObjectTranslator translator, int meta_count, int method_count,
            int getter_count, int setter_count, int type_id = -1)
        {
            // Here the metatable is a new table on every call, and the four counts and type_id are
            // ignored; xLua looks up the metatable by the type's full name and reuses it when one
            // exists, and uses the counts to size the tables.
            LuaAPI.lua_newtable(L);
            translator.RegisterTypeMeta(L, type);
            LuaAPI.lua_pushlightuserdata(L, LuaAPI.ErrorMarker);
            LuaAPI.lua_pushnumber(L, 1);
            LuaAPI.lua_rawset(L, -3);
            LuaAPI.lua_pushstring(L, "__gc");
            LuaAPI.lua_pushstdcallcfunction(L, translator.GcMeta);
            LuaAPI.lua_rawset(L, -3);
            LuaAPI.lua_pushstring(L, "__tostring");
            LuaAPI.lua_pushstdcallcfunction(L, translator.ToStringMeta);
            LuaAPI.lua_rawset(L, -3);
            LuaAPI.lua_newtable(L);
            LuaAPI.lua_newtable(L);
            LuaAPI.lua_newtable(L);
        }

        // Every caller passes the type and no base type or array indexers (arrays have their own
        // metatable): the base is the type's own base type.
        public static void EndObjectRegister(Type type, IntPtr L, ObjectTranslator translator, LuaCSFunction csIndexer,
            LuaCSFunction csNewIndexer, Type base_type, LuaCSFunction arrayIndexer, LuaCSFunction arrayNewIndexer)
        {
            int top = LuaAPI.lua_gettop(L);
            int meta_idx = abs_idx(top, OBJ_META_IDX);
            int method_idx = abs_idx(top, METHOD_IDX);
            int getter_idx = abs_idx(top, GETTER_IDX);
            int setter_idx = abs_idx(top, SETTER_IDX);

            LuaAPI.lua_pushstring(L, "__index");
            LuaAPI.xlua_getregistry(L, LuaEnv.ObjIndexerKey);
            LuaAPI.lua_pushvalue(L, method_idx);
            LuaAPI.lua_pushvalue(L, getter_idx);
            PushFunction(L, csIndexer);
            translator.Push(L, type.BaseType);
            LuaAPI.xlua_getregistry(L, ObjectTranslator.LuaIndexsFieldName);
            LuaAPI.lua_call(L, 5, 1);
            StoreIndexFunction(L, translator, type, ObjectTranslator.LuaIndexsFieldName);
            LuaAPI.lua_rawset(L, meta_idx);

            LuaAPI.lua_pushstring(L, "__newindex");
            LuaAPI.xlua_getregistry(L, LuaEnv.ObjNewIndexerKey);
            LuaAPI.lua_pushvalue(L, setter_idx);
            PushFunction(L, csNewIndexer);
            translator.Push(L, type.BaseType);
            LuaAPI.xlua_getregistry(L, ObjectTranslator.LuaNewIndexsFieldName);
            LuaAPI.lua_call(L, 4, 1);
            StoreIndexFunction(L, translator, type, ObjectTranslator.LuaNewIndexsFieldName);
            LuaAPI.lua_rawset(L, meta_idx);

            LuaAPI.lua_pop(L, 4);
        }

        static void PushFunction(IntPtr L, LuaCSFunction f)
        {
            if (f == null) LuaAPI.lua_pushnil(L);
            else LuaAPI.lua_pushstdcallcfunction(L, f);
        }

        // registry[table][type] = the index function on top (left on the stack).
        static void StoreIndexFunction(IntPtr L, ObjectTranslator translator, Type type, string table)
        {
            LuaAPI.xlua_getregistry(L, table);
            translator.Push(L, type);
            LuaAPI.lua_pushvalue(L, -3);
            LuaAPI.lua_rawset(L, -3);
            LuaAPI.lua_pop(L, 1);
        }

        public static void RegisterFunc(IntPtr L, int idx, string name, LuaCSFunction func)
        {
            idx = abs_idx(LuaAPI.lua_gettop(L), idx);
            LuaAPI.lua_pushstring(L, name);
            LuaAPI.lua_pushstdcallcfunction(L, func);
            LuaAPI.lua_rawset(L, idx);
        }

        public static void RegisterObject(IntPtr L, ObjectTranslator translator, int idx, string name, object obj)
        {
            idx = abs_idx(LuaAPI.lua_gettop(L), idx);
            LuaAPI.lua_pushstring(L, name);
            translator.PushAny(L, obj);
            LuaAPI.lua_rawset(L, idx);
        }

        // Leaves [class table, class metatable, static getters, static setters] on the stack; the
        // class table is CS.<full name of the type>.
        public static void BeginClassRegister(Type type, IntPtr L, LuaCSFunction creator, int class_field_count,
            int static_getter_count, int static_setter_count)
        {
            var translator = ObjectTranslatorPool.Instance.Find(L);
            // class_field_count and the static getter and setter counts are ignored here, while
            // xLua uses them to size the class table and the static getter and setter tables.
            LuaAPI.lua_newtable(L);
            LuaAPI.lua_pushstring(L, "UnderlyingSystemType");
            translator.PushAny(L, type);
            LuaAPI.lua_rawset(L, -3);
            int cls_table = LuaAPI.lua_gettop(L);
            SetCSTable(L, type, cls_table);

            LuaAPI.lua_newtable(L);
            if (creator != null)
            {
                LuaAPI.lua_pushstring(L, "__call");
                LuaAPI.lua_pushstdcallcfunction(L, creator);
                LuaAPI.lua_rawset(L, -3);
            }
            LuaAPI.lua_newtable(L);
            LuaAPI.lua_newtable(L);
            LuaAPI.lua_pushvalue(L, -3);
            LuaAPI.lua_setmetatable(L, cls_table);
        }

        public static void EndClassRegister(Type type, IntPtr L, ObjectTranslator translator)
        {
            EndClassRegister(type, L, translator, null, null);
        }

        internal static void EndClassRegister(Type type, IntPtr L, ObjectTranslator translator, LuaCSFunction csIndexer, LuaCSFunction csNewIndexer)
        {
            int top = LuaAPI.lua_gettop(L);
            int cls_idx = abs_idx(top, CLS_IDX);
            int cls_meta_idx = abs_idx(top, CLS_META_IDX);
            int cls_getter_idx = abs_idx(top, CLS_GETTER_IDX);
            int cls_setter_idx = abs_idx(top, CLS_SETTER_IDX);

            LuaAPI.lua_pushstring(L, "__index");
            LuaAPI.xlua_getregistry(L, LuaEnv.ClsIndexerKey);
            LuaAPI.lua_pushvalue(L, cls_getter_idx);
            LuaAPI.lua_pushvalue(L, cls_idx);
            PushFunction(L, csIndexer);
            translator.Push(L, type.BaseType);
            LuaAPI.xlua_getregistry(L, ObjectTranslator.LuaClassIndexsFieldName);
            LuaAPI.lua_call(L, 5, 1);
            StoreIndexFunction(L, translator, type, ObjectTranslator.LuaClassIndexsFieldName);
            LuaAPI.lua_rawset(L, cls_meta_idx);

            LuaAPI.lua_pushstring(L, "__newindex");
            LuaAPI.xlua_getregistry(L, LuaEnv.ClsNewIndexerKey);
            LuaAPI.lua_pushvalue(L, cls_setter_idx);
            PushFunction(L, csNewIndexer);
            translator.Push(L, type.BaseType);
            LuaAPI.xlua_getregistry(L, ObjectTranslator.LuaClassNewIndexsFieldName);
            LuaAPI.lua_call(L, 4, 1);
            StoreIndexFunction(L, translator, type, ObjectTranslator.LuaClassNewIndexsFieldName);
            LuaAPI.lua_rawset(L, cls_meta_idx);

            LuaAPI.lua_pop(L, 4);
        }

        // Puts the class table at CS.<namespace>.<name> (nested types under their declaring type).
        static void SetCSTable(IntPtr L, Type type, int cls_table)
        {
            int oldTop = LuaAPI.lua_gettop(L);
            LuaAPI.xlua_getregistry(L, LuaEnv.CSHARP_NAMESPACE);
            var path = new List<string>();
            for (var t = type; t != null; t = t.DeclaringType) path.Insert(0, t.IsGenericType ? t.Name.Split('`')[0] : t.Name);
            if (!string.IsNullOrEmpty(type.Namespace)) path.InsertRange(0, type.Namespace.Split('.'));
            for (int i = 0; i < path.Count - 1; ++i)
            {
                LuaAPI.lua_pushstring(L, path[i]);
                if (LuaAPI.xlua_pgettable(L, -2) != 0)
                {
                    var err = LuaAPI.lua_tostring(L, -1);
                    LuaAPI.lua_settop(L, oldTop);
                    throw new Exception("SetCSTable for [" + type + "] error: " + err);
                }
                if (LuaAPI.lua_isnil(L, -1))
                {
                    LuaAPI.lua_pop(L, 1);
                    LuaAPI.lua_newtable(L);
                    LuaAPI.lua_pushstring(L, path[i]);
                    LuaAPI.lua_pushvalue(L, -2);
                    LuaAPI.lua_rawset(L, -4);
                }
                else if (!LuaAPI.lua_istable(L, -1))
                {
                    LuaAPI.lua_settop(L, oldTop);
                    throw new Exception("SetCSTable for [" + type + "] error: ancestors is not a table!");
                }
                LuaAPI.lua_remove(L, -2);
            }
            LuaAPI.lua_pushstring(L, path[path.Count - 1]);
            LuaAPI.lua_pushvalue(L, cls_table);
            LuaAPI.lua_rawset(L, -3);
            LuaAPI.lua_settop(L, oldTop);
        }

        // ---- reflection wrap ----

        internal static void ReflectionWrap(IntPtr L, Type type)
        {
            var translator = ObjectTranslatorPool.Instance.Find(L);
            var members = new ReflectionMembers(type, translator);
            BeginObjectRegister(type, L, translator, 0, 0, 0, 0);
            EndObjectRegister(type, L, translator, members.Indexer, members.NewIndexer, null, null, null);
            BeginClassRegister(type, L, type.IsAbstract && type.IsSealed ? null : (LuaCSFunction)members.Construct, 0, 0, 0);
            EndClassRegister(type, L, translator, members.StaticIndexer, members.StaticNewIndexer);
        }

        /// <summary>Members of a type without generated wrapper, resolved by name on first use.</summary>
        sealed class ReflectionMembers
        {
            readonly Type type;
            readonly ObjectTranslator translator;
            readonly Dictionary<string, LuaCSFunction> methods = new Dictionary<string, LuaCSFunction>();

            public ReflectionMembers(Type type, ObjectTranslator translator)
            {
                this.type = type;
                this.translator = translator;
            }

            LuaCSFunction MethodGroup(string name, bool isStatic)
            {
                string key = (isStatic ? "static:" : "") + name;
                if (methods.TryGetValue(key, out var f)) return f;
                var flags = BindingFlags.Public | (isStatic ? BindingFlags.Static | BindingFlags.FlattenHierarchy : BindingFlags.Instance);
                var group = type.GetMember(name, MemberTypes.Method, flags).Cast<MethodInfo>().Where(m => !m.IsGenericMethodDefinition).ToArray();
                var extensions = isStatic ? new MethodInfo[0] : ExtensionMethods(name);
                if (group.Length == 0 && extensions.Length == 0) f = null;
                else f = L =>
                {
                    foreach (var m in group)
                    {
                        int n = CallMethod(L, translator, m, isStatic ? null : translator.FastGetCSObj(L, 1), isStatic ? 1 : 2);
                        if (n >= 0) return n;
                    }
                    foreach (var m in extensions)
                    {
                        int n = CallMethod(L, translator, m, null, 1);
                        if (n >= 0) return n;
                    }
                    return LuaAPI.luaL_error(L, "invalid arguments to " + type.FullName + "." + name);
                };
                methods[key] = f;
                return f;
            }

            MethodInfo[] ExtensionMethods(string name)
            {
                var map = InternalGlobals.extensionMethodMap;
                if (map == null) return new MethodInfo[0];
                return map.Where(e => e.Key.IsAssignableFrom(type)).SelectMany(e => e.Value).Where(m => m.Name == name).ToArray();
            }

            // (obj, key) or (key) -> found, value
            int Index(IntPtr L, object target, int keyIndex, bool isStatic)
            {
                var name = LuaAPI.lua_tostring(L, keyIndex);
                var flags = BindingFlags.Public | (isStatic ? BindingFlags.Static | BindingFlags.FlattenHierarchy : BindingFlags.Instance);
                if (LuaAPI.lua_type(L, keyIndex) == LuaTypes.LUA_TSTRING)
                {
                    var method = MethodGroup(name, isStatic);
                    if (method != null)
                    {
                        LuaAPI.lua_pushboolean(L, true);
                        LuaAPI.lua_pushstdcallcfunction(L, method);
                        return 2;
                    }
                    var field = type.GetField(name, flags);
                    var property = field == null ? type.GetProperty(name, flags) : null;
                    if (field != null || (property != null && property.CanRead && property.GetIndexParameters().Length == 0))
                    {
                        LuaAPI.lua_pushboolean(L, true);
                        translator.PushAny(L, field != null ? field.GetValue(target) : property.GetValue(target));
                        return 2;
                    }
                }
                LuaAPI.lua_pushboolean(L, false);
                return 1;
            }

            // (obj, key, value) or (key, value) -> whether a field or property was set
            int NewIndex(IntPtr L, object target, int keyIndex, bool isStatic)
            {
                var name = LuaAPI.lua_tostring(L, keyIndex);
                var flags = BindingFlags.Public | (isStatic ? BindingFlags.Static | BindingFlags.FlattenHierarchy : BindingFlags.Instance);
                var field = name == null ? null : type.GetField(name, flags);
                var property = name == null || field != null ? null : type.GetProperty(name, flags);
                var valueType = field != null ? field.FieldType : property != null && property.CanWrite ? property.PropertyType : null;
                if (valueType == null)
                {
                    LuaAPI.lua_pushboolean(L, false);
                    return 1;
                }
                if (!translator.Assignable(L, keyIndex + 1, valueType)) return LuaAPI.luaL_error(L, "type mismatch for " + type.FullName + "." + name);
                var value = translator.GetObject(L, keyIndex + 1, valueType);
                if (field != null) field.SetValue(target, value);
                else property.SetValue(target, value);
                LuaAPI.lua_pushboolean(L, true);
                return 1;
            }

            public int Indexer(IntPtr L) => Index(L, translator.FastGetCSObj(L, 1), 2, false);
            public int NewIndexer(IntPtr L) => NewIndex(L, translator.FastGetCSObj(L, 1), 2, false);
            public int StaticIndexer(IntPtr L) => Index(L, null, 1, true);
            public int StaticNewIndexer(IntPtr L) => NewIndex(L, null, 1, true);

            public int Construct(IntPtr L)
            {
                if (type.IsValueType && LuaAPI.lua_gettop(L) == 1)
                {
                    translator.PushAny(L, Activator.CreateInstance(type));
                    return 1;
                }
                foreach (var ctor in type.GetConstructors())
                {
                    int n = CallMethod(L, translator, ctor, null, 2);
                    if (n >= 0) return n;
                }
                return LuaAPI.luaL_error(L, "invalid arguments to " + type.FullName + " constructor!");
            }
        }

        // Calls the method when the Lua arguments from argStart on fit its parameters; pushes the
        // result and the out/ref values and returns their count, or returns -1 when they do not fit.
        internal static int CallMethod(IntPtr L, ObjectTranslator translator, MethodBase method, object target, int argStart)
        {
            var parameters = method.GetParameters();
            int top = LuaAPI.lua_gettop(L);
            var args = new object[parameters.Length];
            int lua = argStart;
            for (int i = 0; i < parameters.Length; i++)
            {
                var p = parameters[i];
                var pType = p.ParameterType.IsByRef ? p.ParameterType.GetElementType() : p.ParameterType;
                if (p.IsOut && !p.IsIn) continue;
                if (i == parameters.Length - 1 && p.IsDefined(typeof(ParamArrayAttribute), false))
                {
                    var elementType = pType.GetElementType();
                    var rest = Array.CreateInstance(elementType, Math.Max(0, top - lua + 1));
                    for (int k = 0; lua <= top; k++, lua++)
                    {
                        if (!translator.Assignable(L, lua, elementType)) return -1;
                        rest.SetValue(translator.GetObject(L, lua, elementType), k);
                    }
                    args[i] = rest;
                    continue;
                }
                if (lua > top)
                {
                    if (!p.HasDefaultValue) return -1;
                    args[i] = p.DefaultValue;
                    continue;
                }
                if (!translator.Assignable(L, lua, pType)) return -1;
                args[i] = translator.GetObject(L, lua++, pType);
                if (args[i] == null && pType.IsValueType) args[i] = Activator.CreateInstance(pType);
            }
            if (lua <= top) return -1;

            object result;
            try
            {
                result = method is ConstructorInfo ctor ? ctor.Invoke(args) : method.Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                throw;
            }
            int count = 0;
            if (method is ConstructorInfo || ((MethodInfo)method).ReturnType != typeof(void))
            {
                translator.PushAny(L, result);
                count++;
            }
            for (int i = 0; i < parameters.Length; i++)
            {
                if (!parameters[i].ParameterType.IsByRef) continue;
                translator.PushAny(L, args[i]);
                count++;
            }
            return count;
        }
    }
}
