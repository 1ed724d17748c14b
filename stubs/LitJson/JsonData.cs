// Stand-in for LitJson's JsonData: a loosely typed JSON value (here an object of members or an int) built by code or read by JsonMapper.
using System.Collections.Generic;
using System.Globalization;
using System.Text.Json;

namespace LitJson
{
    public class JsonData
    {
        // An object when it has members, else an int.
        private OrderedDictionary<string, JsonData> objectValue;
        private int intValue;

        public static implicit operator JsonData(int data)
        {
            return new JsonData { intValue = data };
        }

        /// <summary>Member of an object; setting one turns an empty JsonData into an object.</summary>
        public JsonData this[string propName]
        {
            get => objectValue[propName];
            set => (objectValue ??= new OrderedDictionary<string, JsonData>())[propName] = value;
        }

        /// <summary>An int's value as text (invariant); an object as JSON.</summary>
        public override string ToString()
        {
            return objectValue != null ? JsonMapper.ToJson(this) : intValue.ToString(CultureInfo.InvariantCulture);
        }

        internal static JsonData FromElement(JsonElement e)
        {
            if (e.ValueKind != JsonValueKind.Object)
            {
                return e.GetInt32();
            }
            var data = new JsonData { objectValue = new OrderedDictionary<string, JsonData>() };
            foreach (JsonProperty p in e.EnumerateObject())
            {
                data.objectValue[p.Name] = FromElement(p.Value);
            }
            return data;
        }

        internal void WriteTo(Utf8JsonWriter writer)
        {
            if (objectValue == null)
            {
                writer.WriteNumberValue(intValue);
                return;
            }
            writer.WriteStartObject();
            foreach (var pair in objectValue)
            {
                writer.WritePropertyName(pair.Key);
                pair.Value.WriteTo(writer);
            }
            writer.WriteEndObject();
        }
    }
}
