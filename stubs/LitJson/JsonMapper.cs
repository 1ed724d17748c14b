// Stand-in for LitJson's JsonMapper: JSON text to and from objects (public fields and properties, arrays, lists,
// string-keyed dictionaries, numbers, bools, strings, JsonData), parsed and written with System.Text.Json.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;
using System.Text.Json;

namespace LitJson
{
    public static class JsonMapper
    {
        private const int MaxDepth = 100;

        public static T ToObject<T>(string json)
        {
            if (string.IsNullOrWhiteSpace(json))
            {
                return default;
            }
            using (JsonDocument doc = JsonDocument.Parse(json))
            {
                return (T)ReadValue(doc.RootElement, typeof(T));
            }
        }

        public static string ToJson(object obj)
        {
            using (var stream = new MemoryStream())
            {
                using (var writer = new Utf8JsonWriter(stream))
                {
                    WriteValue(writer, obj, 0);
                }
                return Encoding.UTF8.GetString(stream.ToArray());
            }
        }

        private static object ReadValue(JsonElement e, Type type)
        {
            if (type == typeof(JsonData) || type == typeof(object))
            {
                return JsonData.FromElement(e);
            }

            Type underlying = Nullable.GetUnderlyingType(type);
            if (e.ValueKind == JsonValueKind.Null || e.ValueKind == JsonValueKind.Undefined)
            {
                return type.IsValueType && underlying == null ? Activator.CreateInstance(type) : null;
            }
            if (underlying != null)
            {
                type = underlying;
            }

            if (type == typeof(string))
            {
                return e.ValueKind == JsonValueKind.String ? e.GetString() : e.GetRawText();
            }
            if (type == typeof(bool))
            {
                if (e.ValueKind == JsonValueKind.True) return true;
                if (e.ValueKind == JsonValueKind.False) return false;
                return bool.Parse(e.GetString());
            }
            if (type.IsEnum)
            {
                if (e.ValueKind == JsonValueKind.String)
                {
                    return Enum.Parse(type, e.GetString());
                }
                return Enum.ToObject(type, ReadValue(e, Enum.GetUnderlyingType(type)));
            }
            if (type.IsPrimitive || type == typeof(decimal))
            {
                if (e.ValueKind == JsonValueKind.Number)
                {
                    if (type == typeof(double)) return e.GetDouble();
                    if (type == typeof(float)) return (float)e.GetDouble();
                    if (e.TryGetInt64(out long l)) return Convert.ChangeType(l, type, CultureInfo.InvariantCulture);
                    return Convert.ChangeType(e.GetDouble(), type, CultureInfo.InvariantCulture);
                }
                if (e.ValueKind == JsonValueKind.String)
                {
                    return Convert.ChangeType(e.GetString(), type, CultureInfo.InvariantCulture);
                }
                throw new JsonException("Can't assign " + e.ValueKind + " to " + type);
            }

            if (type.IsArray)
            {
                RequireKind(e, JsonValueKind.Array, type);
                Type elementType = type.GetElementType();
                Array array = Array.CreateInstance(elementType, e.GetArrayLength());
                int i = 0;
                foreach (JsonElement item in e.EnumerateArray())
                {
                    array.SetValue(ReadValue(item, elementType), i++);
                }
                return array;
            }

            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                RequireKind(e, JsonValueKind.Array, type);
                Type elementType = type.GetGenericArguments()[0];
                var list = (IList)Activator.CreateInstance(type);
                foreach (JsonElement item in e.EnumerateArray())
                {
                    list.Add(ReadValue(item, elementType));
                }
                return list;
            }

            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(Dictionary<,>))
            {
                RequireKind(e, JsonValueKind.Object, type);
                Type[] args = type.GetGenericArguments();
                var dict = (IDictionary)Activator.CreateInstance(type);
                foreach (JsonProperty p in e.EnumerateObject())
                {
                    object key = args[0] == typeof(string)
                        ? p.Name
                        : (args[0].IsEnum ? Enum.Parse(args[0], p.Name) : Convert.ChangeType(p.Name, args[0], CultureInfo.InvariantCulture));
                    dict[key] = ReadValue(p.Value, args[1]);
                }
                return dict;
            }

            // A class or struct: its public fields and writable properties, by exact name.
            RequireKind(e, JsonValueKind.Object, type);
            object instance = Activator.CreateInstance(type, true);
            foreach (JsonProperty p in e.EnumerateObject())
            {
                FieldInfo field = type.GetField(p.Name, BindingFlags.Public | BindingFlags.Instance);
                if (field != null && !field.IsInitOnly)
                {
                    field.SetValue(instance, ReadValue(p.Value, field.FieldType));
                    continue;
                }
                PropertyInfo prop = type.GetProperty(p.Name, BindingFlags.Public | BindingFlags.Instance);
                if (prop != null && prop.CanWrite && prop.GetIndexParameters().Length == 0)
                {
                    prop.SetValue(instance, ReadValue(p.Value, prop.PropertyType));
                }
            }
            return instance;
        }

        private static void RequireKind(JsonElement e, JsonValueKind kind, Type type)
        {
            if (e.ValueKind != kind)
            {
                throw new JsonException("Can't read " + e.ValueKind + " as " + type);
            }
        }

        private static void WriteValue(Utf8JsonWriter writer, object obj, int depth)
        {
            if (depth > MaxDepth)
            {
                throw new JsonException("Max allowed object depth reached while trying to export from type " + obj?.GetType());
            }
            switch (obj)
            {
                case null:
                    writer.WriteNullValue();
                    return;
                case JsonData data:
                    data.WriteTo(writer);
                    return;
                case string s:
                    writer.WriteStringValue(s);
                    return;
                case bool b:
                    writer.WriteBooleanValue(b);
                    return;
                case char c:
                    writer.WriteStringValue(c.ToString());
                    return;
                case Enum en:
                    writer.WriteNumberValue(Convert.ToInt64(en, CultureInfo.InvariantCulture));
                    return;
                case float f:
                    writer.WriteNumberValue(f);
                    return;
                case double d:
                    writer.WriteNumberValue(d);
                    return;
                case decimal m:
                    writer.WriteNumberValue(m);
                    return;
                case ulong ul:
                    writer.WriteNumberValue(ul);
                    return;
                case IConvertible conv when obj.GetType().IsPrimitive:
                    writer.WriteNumberValue(conv.ToInt64(CultureInfo.InvariantCulture));
                    return;
                case IDictionary dict:
                    writer.WriteStartObject();
                    foreach (DictionaryEntry entry in dict)
                    {
                        writer.WritePropertyName(Convert.ToString(entry.Key, CultureInfo.InvariantCulture));
                        WriteValue(writer, entry.Value, depth + 1);
                    }
                    writer.WriteEndObject();
                    return;
                case IEnumerable list:
                    writer.WriteStartArray();
                    foreach (object item in list)
                    {
                        WriteValue(writer, item, depth + 1);
                    }
                    writer.WriteEndArray();
                    return;
            }

            Type type = obj.GetType();
            writer.WriteStartObject();
            var written = new HashSet<string>();
            foreach (FieldInfo field in type.GetFields(BindingFlags.Public | BindingFlags.Instance))
            {
                if (written.Add(field.Name))
                {
                    writer.WritePropertyName(field.Name);
                    WriteValue(writer, field.GetValue(obj), depth + 1);
                }
            }
            foreach (PropertyInfo prop in type.GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                if (prop.CanRead && prop.GetIndexParameters().Length == 0 && written.Add(prop.Name))
                {
                    writer.WritePropertyName(prop.Name);
                    WriteValue(writer, prop.GetValue(obj), depth + 1);
                }
            }
            writer.WriteEndObject();
        }
    }
}
