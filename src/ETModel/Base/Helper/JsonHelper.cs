/*
 * Converts objects to and from JSON text through MongoDB.Bson, writing relaxed extended JSON. The
 * static constructor runs once before first use. It registers a convention pack for every type and
 * a serializer for LitJson's JsonData, so both apply to the class maps built afterwards. Clone
 * passes a value through ToJson and then FromJson, so the copy holds only what that round trip
 * writes and reads back.
 */
using System;
using MongoDB.Bson;
using MongoDB.Bson.IO;
using MongoDB.Bson.Serialization;
using MongoDB.Bson.Serialization.Conventions;
using MongoDB.Bson.Serialization.Serializers;

namespace ETHotfix
{
	/// <summary>
	/// JSON读写 (ET的方式, 用MongoDB.Bson): 写出的是普通JSON (relaxed extended JSON, 整数就是数字)
	/// 对象按公有字段和属性的名字读写, 多余的元素忽略, 名为Id的成员按"Id"读写(不当作"_id")
	/// </summary>
	public static class JsonHelper
	{
		/// <summary>
		/// Relaxed mode writes Int32 and Int64 values as bare numbers rather than as typed wrapper
		/// objects.
		/// </summary>
		private static readonly JsonWriterSettings writerSettings = new JsonWriterSettings { OutputMode = JsonOutputMode.RelaxedExtendedJson };

		static JsonHelper()
		{
			ConventionPack pack = new ConventionPack { new IgnoreExtraElementsConvention(true), new PlainIdConvention() };
			// The filter accepts every type, so the pack applies to every class map created after
			// this call.
			ConventionRegistry.Register("ETHotfix.JsonHelper", pack, type => true);
			BsonSerializer.RegisterSerializer(typeof(LitJson.JsonData), new LitJsonDataSerializer());
		}

		public static string ToJson(object obj)
		{
			// The runtime type is used, not the declared object type, so a subclass's own members
			// are written too; a null obj throws at GetType.
			return obj.ToJson(obj.GetType(), writerSettings);
		}

		public static T FromJson<T>(string str)
		{
			return BsonSerializer.Deserialize<T>(str);
		}

		public static T Clone<T>(T t)
		{
			return FromJson<T>(ToJson(t));
		}

		/// <summary>
		/// 名为Id的成员不当作文档的"_id", 按它自己的名字"Id"读写, 配置行和存档都是普通JSON
		/// </summary>
		private class PlainIdConvention : ConventionBase, IPostProcessingConvention
		{
			public void PostProcess(BsonClassMap classMap)
			{
				// 不再是id成员后, 它作为普通成员按自己的名字读写(否则冻结时元素名会被定为"_id")
				BsonMemberMap idMemberMap = classMap.IdMemberMap;
				// This acts only when the id member is declared in this class map itself, not
				// inherited, and is named Id or id.
				if (idMemberMap != null && idMemberMap.ClassMap == classMap && (idMemberMap.MemberName == "Id" || idMemberMap.MemberName == "id"))
				{
					classMap.SetIdMember(null);
				}
			}
		}

		/// <summary>
		/// LitJson的JsonData(存档里的挑战CD)按它表示的JSON值读写
		/// </summary>
		private class LitJsonDataSerializer : SerializerBase<LitJson.JsonData>
		{
			public override void Serialize(BsonSerializationContext context, BsonSerializationArgs args, LitJson.JsonData value)
			{
				// The LitJson text is wrapped in brackets so that any JSON value, even a bare
				// number or string, parses as element 0 of an array.
				BsonArray wrapper = BsonSerializer.Deserialize<BsonArray>("[" + LitJson.JsonMapper.ToJson(value) + "]");
				BsonValueSerializer.Instance.Serialize(context, wrapper[0]);
			}

			public override LitJson.JsonData Deserialize(BsonDeserializationContext context, BsonDeserializationArgs args)
			{
				BsonArray wrapper = new BsonArray { BsonValueSerializer.Instance.Deserialize(context) };
				// This reverses the Serialize wrapping: the read value goes into an array, is
				// written as JSON, is parsed by LitJson as a JsonData array, and element 0 is
				// returned.
				return LitJson.JsonMapper.ToObject<LitJson.JsonData[]>(wrapper.ToJson(writerSettings))[0];
			}
		}
	}
}
