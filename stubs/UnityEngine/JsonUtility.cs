// Stand-in for the Unity engine's JsonUtility. The JSON text is read and written by
// System.Text.Json; the mapping follows Unity's rules: the fields Unity serializes (public or
// [SerializeField], not static, readonly or [NonSerialized]) of plain classes and structs, nested
// [Serializable] types, arrays and lists; missing keys keep the field's value; properties are not
// touched. Bad JSON throws ArgumentException as in Unity.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Nodes;

namespace UnityEngine
{
    /// <summary>
    /// Fields that hold a UnityEngine.Object are never written by this stub, whereas Unity's ToJson
    /// records such a reference by the referenced object's InstanceID.
    /// </summary>
    public static class JsonUtility
    {
        public static T FromJson<T>(string json) => (T)FromJson(json, typeof(T));

        public static object FromJson(string json, Type type)
        {
            if (typeof(Object).IsAssignableFrom(type))
                throw new ArgumentException($"Cannot deserialize JSON to new instances of type '{type.Name}.'");
            var obj = Parse(json);
            var result = type.IsValueType ? Activator.CreateInstance(type) : Activator.CreateInstance(type, true);
            Fill(result, obj);
            return result;
        }

        public static string ToJson(object obj) => ToJson(obj, false);

        public static string ToJson(object obj, bool prettyPrint)
        {
            if (obj == null) return "";
            var node = Write(obj, obj.GetType());
            return node.ToJsonString(new JsonSerializerOptions { WriteIndented = prettyPrint, Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping });
        }

        static JsonObject Parse(string json)
        {
            JsonNode node;
            try { node = string.IsNullOrEmpty(json) ? null : JsonNode.Parse(json); }
            catch (JsonException e) { throw new ArgumentException("JSON parse error: " + e.Message); }
            if (node == null) throw new ArgumentException("JSON parse error: The document is empty.");
            if (!(node is JsonObject o)) throw new ArgumentException("JSON must represent an object type.");
            return o;
        }

        static IEnumerable<FieldInfo> SerializedFields(Type type)
        {
            var chain = new List<Type>();
            for (var t = type; t != null && t != typeof(object) && t != typeof(ValueType); t = t.BaseType) chain.Insert(0, t);
            foreach (var t in chain)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsInitOnly || f.IsNotSerialized || typeof(Delegate).IsAssignableFrom(f.FieldType)) continue;
                    if (f.IsPublic || f.IsDefined(typeof(SerializeField), true)) yield return f;
                }
        }

        static bool IsSerializableClass(Type t) =>
            (t.IsDefined(typeof(SerializableAttribute), false) || t.Namespace == "UnityEngine") && !typeof(Object).IsAssignableFrom(t);

        static Type ElementType(Type t) =>
            t.IsArray ? t.GetElementType() :
            t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>) ? t.GetGenericArguments()[0] : null;

        static void Fill(object target, JsonObject obj)
        {
            foreach (var f in SerializedFields(target.GetType()))
            {
                if (!obj.TryGetPropertyValue(f.Name, out var node)) continue;
                if (Read(node, f.FieldType, f.GetValue(target), out var value)) f.SetValue(target, value);
            }
        }

        static bool Read(JsonNode node, Type type, object current, out object value)
        {
            value = null;
            if (type == typeof(string))
            {
                if (node == null) { value = ""; return true; }
                value = node is JsonValue sv && sv.TryGetValue(out string s) ? s : node.ToJsonString();
                return true;
            }
            if (node == null) return false;
            if (type == typeof(bool))
            {
                if (node is JsonValue bv && bv.TryGetValue(out bool b)) { value = b; return true; }
                if (TryNumber(node, out var n)) { value = n != 0; return true; }
                return false;
            }
            if (type.IsEnum)
            {
                if (!TryNumber(node, out var n)) return false;
                value = Enum.ToObject(type, (long)n);
                return true;
            }
            if (type.IsPrimitive || type == typeof(decimal))
            {
                if (!TryNumber(node, out var n)) return false;
                value = Convert.ChangeType(n, type, CultureInfo.InvariantCulture);
                return true;
            }
            var elem = ElementType(type);
            if (elem != null)
            {
                if (!(node is JsonArray arr)) return false;
                var items = new List<object>();
                foreach (var item in arr)
                    items.Add(Read(item, elem, null, out var v) ? v : Default(elem));
                if (type.IsArray)
                {
                    var a = Array.CreateInstance(elem, items.Count);
                    for (int i = 0; i < items.Count; i++) a.SetValue(items[i], i);
                    value = a;
                }
                else
                {
                    var list = (IList)Activator.CreateInstance(type);
                    foreach (var v in items) list.Add(v);
                    value = list;
                }
                return true;
            }
            if (IsSerializableClass(type) && node is JsonObject o)
            {
                var instance = current ?? Default(type) ?? Activator.CreateInstance(type, true);
                Fill(instance, o);
                value = instance;
                return true;
            }
            return false;
        }

        static bool TryNumber(JsonNode node, out double n)
        {
            n = 0;
            return node is JsonValue v && v.GetValueKind() == JsonValueKind.Number && v.TryGetValue(out n);
        }

        static object Default(Type t) => t.IsValueType ? Activator.CreateInstance(t) : null;

        /// <summary>Unity writes a whole float with a fraction: 2 as 2.0.</summary>
        static string Real(string s) => s.IndexOfAny(new[] { '.', 'E', 'e', 'N', 'I' }) < 0 ? s + ".0" : s;

        static JsonNode Write(object value, Type type)
        {
            if (type == typeof(string)) return JsonValue.Create((string)value ?? "");
            if (type == typeof(bool)) return JsonValue.Create((bool)value);
            if (type.IsEnum) return JsonValue.Create(Convert.ToInt64(value));
            if (type == typeof(float)) return JsonNode.Parse(Real(((float)value).ToString("R", CultureInfo.InvariantCulture)));
            if (type == typeof(double)) return JsonNode.Parse(Real(((double)value).ToString("R", CultureInfo.InvariantCulture)));
            if (type.IsPrimitive) return JsonNode.Parse(Convert.ToString(value, CultureInfo.InvariantCulture));
            var elem = ElementType(type);
            if (elem != null)
            {
                var arr = new JsonArray();
                if (value != null) foreach (var item in (IEnumerable)value) arr.Add(Write(item, elem));
                return arr;
            }
            var obj = new JsonObject();
            if (value == null) value = Activator.CreateInstance(type, true);
            foreach (var f in SerializedFields(type))
            {
                var ft = f.FieldType;
                if (typeof(Object).IsAssignableFrom(ft) || !(ft.IsPrimitive || ft.IsEnum || ft == typeof(string) || ElementType(ft) != null || IsSerializableClass(ft))) continue;
                obj[f.Name] = Write(f.GetValue(value), ft);
            }
            return obj;
        }
    }
}
