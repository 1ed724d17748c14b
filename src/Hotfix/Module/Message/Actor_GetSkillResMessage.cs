/*
 * Encodes and decodes, in protobuf wire form, a message holding an int32 Key together with an
 * RpcId and an ActorId. WriteTo writes only the fields that are non-zero, and CalculateSize has to
 * return exactly the number of bytes WriteTo produces. MergeFrom reads the same tags back. The
 * static Parser gets an instance from MessagePool and then fills it through MergeFrom, so the
 * three methods must keep one tag layout between them.
 */
namespace ETHotfix
{
	using Google.Protobuf;

	[ETModel.Message(HotfixOpcode.Actor_GetSkillResMessage)]
	public class Actor_GetSkillResMessage : Google.Protobuf.IMessage, IActorLocationMessage, IActorRequest, IRequest {
		private int rpcId_;
		public int RpcId {
			get {
				return rpcId_;
			}
			set {
				rpcId_ = value;
			}
		}
		private long actorId_;
		public long ActorId {
			get {
				return actorId_;
			}
			set {
				actorId_ = value;
			}
		}

		private int key_;
		public int Key {
			get {
				return key_;
			}
			set {
				key_ = value;
			}
		}

		public static Google.Protobuf.MessageParser<Actor_GetSkillResMessage> Parser { get { return _parser; } }
		/// <summary>
		/// The factory fetches from MessagePool instead of calling new. MergeFrom therefore clears
		/// every field before reading, so no value left in a pooled instance survives a parse.
		/// </summary>
		private static readonly Google.Protobuf.MessageParser<Actor_GetSkillResMessage> _parser = new Google.Protobuf.MessageParser<Actor_GetSkillResMessage>(() => { return (Actor_GetSkillResMessage)MessagePool.Instance.Fetch(typeof(Actor_GetSkillResMessage)); });

		public void WriteTo(Google.Protobuf.CodedOutputStream output) {
			if (Key != 0) {
				output.WriteRawTag(8);
				output.WriteInt32(Key);
			}
			if (RpcId != 0) {
				// The bytes 208,5 are the varint 720, which is field 90 with wire type 0. The
				// 232,5 below is 744, which is field 93.
				output.WriteRawTag(208, 5);
				output.WriteInt32(RpcId);
			}
			if (ActorId != 0) {
				output.WriteRawTag(232, 5);
				output.WriteInt64(ActorId);
			}
		}

		public int CalculateSize() {
			var num = 0;
			if (RpcId != 0) {
				// Field numbers above 15 need a two-byte tag, hence the 2, while Key's field 1 tag
				// fits in one byte. An RpcId of 5 adds 2 + 1 = 3 bytes; a negative RpcId costs 2 +
				// 10.
				num += 2 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(RpcId);
			}
			if (ActorId != 0) {
				num += 2 + Google.Protobuf.CodedOutputStream.ComputeInt64Size(ActorId);
			}
			if (Key != 0) {
				num += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(Key);
			}
			return num;
		}

		public void MergeFrom(Google.Protobuf.CodedInputStream input) {
			key_ = 0;
			rpcId_ = 0;
			actorId_ = 0L;
			uint num;
			while ((num = input.ReadTag()) != 0) {
				switch(num) {
					case 8: {
						Key = input.ReadInt32();
						continue;
					}
					case 720: {
						RpcId = input.ReadInt32();
						continue;
					}
					case 744: {
						ActorId = input.ReadInt64();
						continue;
					}
				}
				// Any other tag is skipped, so unknown fields are dropped instead of failing the
				// parse.
				input.SkipLastField();
			}
		}

	}
}
