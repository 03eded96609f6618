// Plain stand-in for the Unity engine, written for this project so that its scripts build and run on
// .NET. It is not Unity's code: JsonUtility on System.Text.Json, over public and [SerializeField] fields.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text.Json;
using System.Text.Json.Nodes;

namespace UnityEngine
{
    public static class JsonUtility
    {
        /// <summary>
        /// A top-level JSON array is read here into an array or List for T; Unity's JsonUtility
        /// needs T to be an object type and throws ArgumentException for a top-level array.
        /// </summary>
        public static T FromJson<T>(string json) => (T)Read(JsonNode.Parse(json), typeof(T));

        public static string ToJson(object obj) => ToJson(obj, false);
        public static string ToJson(object obj, bool prettyPrint)
            => Write(obj, obj.GetType()).ToJsonString(new JsonSerializerOptions { WriteIndented = prettyPrint, Encoder = System.Text.Encodings.Web.JavaScriptEncoder.UnsafeRelaxedJsonEscaping });

        static IEnumerable<FieldInfo> Fields(Type t) => t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
            .Where(f => (f.IsPublic || f.IsDefined(typeof(SerializeField))) && !f.IsDefined(typeof(NonSerializedAttribute)) && !f.IsInitOnly);

        static Type ElementType(Type t) => t.IsArray ? t.GetElementType() : t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>) ? t.GetGenericArguments()[0] : null;

        static object Read(JsonNode node, Type type)
        {
            if (type == typeof(string)) return node?.GetValue<object>()?.ToString() ?? "";
            if (type.IsEnum) return Enum.ToObject(type, node == null ? 0 : node.GetValue<int>());
            if (type.IsPrimitive || type == typeof(decimal)) return node == null ? Activator.CreateInstance(type) : node.Deserialize(type);
            Type element = ElementType(type);
            if (element != null)
            {
                var items = (node as JsonArray)?.Select(n => Read(n, element)).ToList() ?? new List<object>();
                if (type.IsArray) { var a = Array.CreateInstance(element, items.Count); for (int i = 0; i < items.Count; i++) a.SetValue(items[i], i); return a; }
                var list = (IList)Activator.CreateInstance(type);
                items.ForEach(i => list.Add(i));
                return list;
            }
            object obj = Activator.CreateInstance(type, true);
            if (node is JsonObject o)
                foreach (FieldInfo f in Fields(type))
                    if (o.TryGetPropertyValue(f.Name, out JsonNode value)) f.SetValue(obj, Read(value, f.FieldType));
            return obj;
        }

        static JsonNode Write(object value, Type type)
        {
            if (type == typeof(string)) return JsonValue.Create((string)value ?? "");
            if (type.IsEnum) return JsonValue.Create(Convert.ToInt32(value));
            if (type.IsPrimitive || type == typeof(decimal)) return JsonSerializer.SerializeToNode(value, type);
            Type element = ElementType(type);
            if (element != null) return new JsonArray(((IEnumerable)value ?? new object[0]).Cast<object>().Select(v => Write(v, element)).ToArray());
            var o = new JsonObject();
            if (value == null) value = Activator.CreateInstance(type, true);
            foreach (FieldInfo f in Fields(type)) o[f.Name] = Write(f.GetValue(value), f.FieldType);
            return o;
        }
    }
}
