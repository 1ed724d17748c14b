// Stand-in for LitJson's JsonMapper: JSON text to objects (arrays, ints, classes by their public fields, JsonData) and JsonData to JSON text,
// parsed and written with System.Text.Json.
using System;
using System.IO;
using System.Reflection;
using System.Text;
using System.Text.Json;

namespace LitJson
{
    public static class JsonMapper
    {
        public static T ToObject<T>(string json)
        {
            using (JsonDocument doc = JsonDocument.Parse(json))
            {
                return (T)ReadValue(doc.RootElement, typeof(T));
            }
        }

        public static string ToJson(JsonData obj)
        {
            using (var stream = new MemoryStream())
            {
                using (var writer = new Utf8JsonWriter(stream))
                {
                    obj.WriteTo(writer);
                }
                return Encoding.UTF8.GetString(stream.ToArray());
            }
        }

        /// <summary>
        /// Only JsonData, int, arrays and classes are read here, and a class only through its
        /// public fields; LitJson also reads strings, bools, other numbers, lists, dictionaries and
        /// public properties.
        /// </summary>
        private static object ReadValue(JsonElement e, Type type)
        {
            if (type == typeof(JsonData))
            {
                return JsonData.FromElement(e);
            }
            if (type == typeof(int))
            {
                return e.GetInt32();
            }
            if (type.IsArray)
            {
                Type elementType = type.GetElementType();
                Array array = Array.CreateInstance(elementType, e.GetArrayLength());
                int i = 0;
                foreach (JsonElement item in e.EnumerateArray())
                {
                    array.SetValue(ReadValue(item, elementType), i++);
                }
                return array;
            }

            // A class: its public fields, by exact name.
            object instance = Activator.CreateInstance(type);
            foreach (JsonProperty p in e.EnumerateObject())
            {
                FieldInfo field = type.GetField(p.Name);
                field.SetValue(instance, ReadValue(p.Value, field.FieldType));
            }
            return instance;
        }
    }
}
