// Stand-in for LitJson's JsonData: a loosely typed JSON value (object, array, string, number, bool) built by code or read by JsonMapper.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text.Json;

namespace LitJson
{
    public class JsonData
    {
        internal enum Kind
        {
            None,
            Object,
            Array,
            String,
            Int,
            Long,
            Double,
            Boolean,
        }

        internal Kind kind;
        internal OrderedDictionary<string, JsonData> objectValue;
        internal List<JsonData> arrayValue;
        internal string stringValue;
        internal long longValue;       // Int and Long
        internal double doubleValue;
        internal bool boolValue;

        public JsonData()
        {
        }

        public JsonData(int number)
        {
            kind = Kind.Int;
            longValue = number;
        }

        public static implicit operator JsonData(int data)
        {
            return new JsonData(data);
        }

        /// <summary>Member of an object; setting one turns an empty JsonData into an object.</summary>
        public JsonData this[string propName]
        {
            get
            {
                if (kind != Kind.Object)
                {
                    throw new InvalidOperationException("Instance of JsonData is not a dictionary");
                }
                return objectValue[propName];
            }
            set
            {
                if (kind == Kind.None)
                {
                    kind = Kind.Object;
                    objectValue = new OrderedDictionary<string, JsonData>();
                }
                if (kind != Kind.Object)
                {
                    throw new InvalidOperationException("Instance of JsonData is not a dictionary");
                }
                objectValue[propName] = value;
            }
        }

        /// <summary>A scalar's value as text (numbers invariant); objects and arrays as JSON.</summary>
        public override string ToString()
        {
            switch (kind)
            {
                case Kind.String:
                    return stringValue;
                case Kind.Int:
                case Kind.Long:
                    return longValue.ToString(CultureInfo.InvariantCulture);
                case Kind.Double:
                    return doubleValue.ToString("R", CultureInfo.InvariantCulture);
                case Kind.Boolean:
                    return boolValue.ToString();
                case Kind.None:
                    return "";
                default:
                    return JsonMapper.ToJson(this);
            }
        }

        internal static JsonData FromElement(JsonElement e)
        {
            var data = new JsonData();
            switch (e.ValueKind)
            {
                case JsonValueKind.Object:
                    data.kind = Kind.Object;
                    data.objectValue = new OrderedDictionary<string, JsonData>();
                    foreach (JsonProperty p in e.EnumerateObject())
                    {
                        data.objectValue[p.Name] = FromElement(p.Value);
                    }
                    break;
                case JsonValueKind.Array:
                    data.kind = Kind.Array;
                    data.arrayValue = new List<JsonData>();
                    foreach (JsonElement item in e.EnumerateArray())
                    {
                        data.arrayValue.Add(FromElement(item));
                    }
                    break;
                case JsonValueKind.String:
                    data.kind = Kind.String;
                    data.stringValue = e.GetString();
                    break;
                case JsonValueKind.Number:
                    if (e.TryGetInt32(out int i))
                    {
                        data.kind = Kind.Int;
                        data.longValue = i;
                    }
                    else if (e.TryGetInt64(out long l))
                    {
                        data.kind = Kind.Long;
                        data.longValue = l;
                    }
                    else
                    {
                        data.kind = Kind.Double;
                        data.doubleValue = e.GetDouble();
                    }
                    break;
                case JsonValueKind.True:
                case JsonValueKind.False:
                    data.kind = Kind.Boolean;
                    data.boolValue = e.GetBoolean();
                    break;
                default:
                    return null;
            }
            return data;
        }

        internal void WriteTo(Utf8JsonWriter writer)
        {
            switch (kind)
            {
                case Kind.Object:
                    writer.WriteStartObject();
                    foreach (var pair in objectValue)
                    {
                        writer.WritePropertyName(pair.Key);
                        if (pair.Value == null)
                        {
                            writer.WriteNullValue();
                        }
                        else
                        {
                            pair.Value.WriteTo(writer);
                        }
                    }
                    writer.WriteEndObject();
                    break;
                case Kind.Array:
                    writer.WriteStartArray();
                    foreach (JsonData item in arrayValue)
                    {
                        if (item == null)
                        {
                            writer.WriteNullValue();
                        }
                        else
                        {
                            item.WriteTo(writer);
                        }
                    }
                    writer.WriteEndArray();
                    break;
                case Kind.String:
                    writer.WriteStringValue(stringValue);
                    break;
                case Kind.Int:
                case Kind.Long:
                    writer.WriteNumberValue(longValue);
                    break;
                case Kind.Double:
                    writer.WriteNumberValue(doubleValue);
                    break;
                case Kind.Boolean:
                    writer.WriteBooleanValue(boolValue);
                    break;
                default:
                    writer.WriteNullValue();
                    break;
            }
        }
    }
}
