/*
 * Carries three float coordinates X, Y and Z and an int32 Key, plus RpcId and ActorId, in protobuf
 * wire form. Floats go out as fixed 4-byte values and the integers as varints. WriteTo skips zero
 * values, and CalculateSize mirrors that. MergeFrom resets all six fields and then fills whichever
 * tags appear. The static Parser feeds MessagePool instances into MergeFrom.
 */
namespace ETHotfix
{
	using Google.Protobuf;

	[ETModel.Message(HotfixOpcode.Actor_ReleaseMonsterResMessage)]
	public class Actor_ReleaseMonsterResMessage : Google.Protobuf.IMessage, IActorLocationMessage, IActorRequest, IRequest {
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

		private float x_;
		public float X {
			get {
				return x_;
			}
			set {
				x_ = value;
			}
		}
		private float y_;
		public float Y {
			get {
				return y_;
			}
			set {
				y_ = value;
			}
		}
		private float z_;
		public float Z {
			get {
				return z_;
			}
			set {
				z_ = value;
			}
		}

		public static Google.Protobuf.MessageParser<Actor_ReleaseMonsterResMessage> Parser { get { return _parser; } }
		private static readonly Google.Protobuf.MessageParser<Actor_ReleaseMonsterResMessage> _parser = new Google.Protobuf.MessageParser<Actor_ReleaseMonsterResMessage>(() => { return (Actor_ReleaseMonsterResMessage)MessagePool.Instance.Fetch(typeof(Actor_ReleaseMonsterResMessage)); });

		public void WriteTo(Google.Protobuf.CodedOutputStream output) {
			// A -0.0 compares equal to 0F, so it is not written and reads back as +0.
			if (X != 0F) {
				// Tag 13 is field 1 with wire type 5 (fixed 32-bit). Tags 21 and 29 are fields 2
				// and 3 in the same form.
				output.WriteRawTag(13);
				output.WriteFloat(X);
			}
			if (Y != 0F) {
				output.WriteRawTag(21);
				output.WriteFloat(Y);
			}
			if (Z != 0F) {
				output.WriteRawTag(29);
				output.WriteFloat(Z);
			}
			if (Key != 0) {
				// Tag 32 is field 4 with wire type 0, a varint.
				output.WriteRawTag(32);
				output.WriteInt32(Key);
			}
			if (RpcId != 0) {
				// 208,5 encodes tag 720, field 90; 232,5 below encodes 744, field 93.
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
				num += 2 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(RpcId);
			}
			if (ActorId != 0) {
				num += 2 + Google.Protobuf.CodedOutputStream.ComputeInt64Size(ActorId);
			}
			if (Key != 0) {
				num += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(Key);
			}
			if (X != 0) {
				// A float takes four bytes on the wire whatever its value, so no Compute call is
				// needed: one tag byte plus 4.
				num += 1 + 4;
			}
			if (Y != 0) {
				num += 1 + 4;
			}
			if (Z != 0) {
				num += 1 + 4;
			}
			return num;
		}

		public void MergeFrom(Google.Protobuf.CodedInputStream input) {
			// Every field is reset, because an absent tag has to mean zero.
			x_ = 0F;
			y_ = 0F;
			z_ = 0F;
			key_ = 0;
			rpcId_ = 0;
			actorId_ = 0L;
			uint num;
			while ((num = input.ReadTag()) != 0) {
				switch(num) {
					case 13: {
						X = input.ReadFloat();
						continue;
					}
					case 21: {
						Y = input.ReadFloat();
						continue;
					}
					case 29: {
						Z = input.ReadFloat();
						continue;
					}
					case 32: {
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
				// Unknown tags are stepped over, so extra fields from a sender do not break the
				// parse.
				input.SkipLastField();
			}
		}

	}
}
