/*
 * Carries, in protobuf wire form, a UnitId with a float Delay and X, Y coordinates, plus RpcId and
 * ActorId. The floats are fixed 4-byte fields 1 to 3 and UnitId is varint field 4; RpcId and
 * ActorId sit on fields 90 and 93. WriteTo omits zero values and CalculateSize must match it byte
 * for byte. MergeFrom clears the instance before reading, and the Parser supplies that instance
 * from MessagePool.
 */
namespace ETHotfix
{
	using Google.Protobuf;

	[ETModel.Message(HotfixOpcode.Actor_TranslateDoorBackMessage)]
	public class Actor_TranslateDoorBackMessage : Google.Protobuf.IMessage, IActorLocationMessage, IActorRequest, IRequest {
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
		private long unitId_;
		public long UnitId {
			get {
				return unitId_;
			}
			set {
				unitId_ = value;
			}
		}

		private float delay_;
		public float Delay {
			get {
				return delay_;
			}
			set {
				delay_ = value;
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

		public static Google.Protobuf.MessageParser<Actor_TranslateDoorBackMessage> Parser { get { return _parser; } }
		/// <summary>
		/// Parsing starts from a MessagePool instance, which MergeFrom then zeroes.
		/// </summary>
		private static readonly Google.Protobuf.MessageParser<Actor_TranslateDoorBackMessage> _parser = new Google.Protobuf.MessageParser<Actor_TranslateDoorBackMessage>(() => { return (Actor_TranslateDoorBackMessage)MessagePool.Instance.Fetch(typeof(Actor_TranslateDoorBackMessage)); });

		public void WriteTo(Google.Protobuf.CodedOutputStream output) {
			if (X != 0F) {
				// Tag 13 is field 1 with wire type 5 (fixed 32-bit). Y uses 21 (field 2) and Delay
				// uses 29 (field 3).
				output.WriteRawTag(13);
				output.WriteFloat(X);
			}
			if (Y != 0F) {
				output.WriteRawTag(21);
				output.WriteFloat(Y);
			}
			if (Delay != 0F) {
				output.WriteRawTag(29);
				output.WriteFloat(Delay);
			}
			if (UnitId != 0) {
				// Tag 32 is field 4 varint, written as int64.
				output.WriteRawTag(32);
				output.WriteInt64(UnitId);
			}
			if (RpcId != 0) {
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
			if (UnitId != 0) {
				// A UnitId of 1 adds 1 + 1 = 2 bytes; a negative UnitId takes 1 + 10 = 11.
				num += 1 + Google.Protobuf.CodedOutputStream.ComputeInt64Size(UnitId);
			}
			if (Delay != 0) {
				// Each float is 1 tag byte plus 4 fixed bytes, whatever its value.
				num += 1 + 4;
			}
			if (X != 0) {
				num += 1 + 4;
			}
			if (Y != 0) {
				num += 1 + 4;
			}
			return num;
		}

		public void MergeFrom(Google.Protobuf.CodedInputStream input) {
			// All six fields are cleared first, since a tag missing from the input must leave its
			// field at zero.
			x_ = 0F;
			y_ = 0F;
			delay_ = 0F;
			unitId_ = 0L;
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
						Delay = input.ReadFloat();
						continue;
					}
					case 32: {
						UnitId = input.ReadInt64();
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
				// Unknown tags are skipped rather than treated as errors.
				input.SkipLastField();
			}
		}

	}
}
