/*
 * Carries an int32 ResIndex and an int64 ConfigId addressed by ActorId, in protobuf wire form. It
 * implements only IActorMessage and has no RpcId field. WriteTo, CalculateSize and MergeFrom share
 * one tag layout and must change together; the Parser fills MessagePool instances through
 * MergeFrom.
 */
namespace ETHotfix
{
	using Google.Protobuf;

	[ETModel.Message(HotfixOpcode.Actor_PushTranslateDoorResMessage)]
	public class Actor_PushTranslateDoorResMessage : Google.Protobuf.IMessage, IActorMessage {
		private long actorId_;
		public long ActorId {
			get {
				return actorId_;
			}
			set {
				actorId_ = value;
			}
		}
		private int resIndex_;
		public int ResIndex {
			get {
				return resIndex_;
			}
			set {
				resIndex_ = value;
			}
		}

		private long configId_;
		public long ConfigId {
			get {
				return configId_;
			}
			set {
				configId_ = value;
			}
		}

		public static Google.Protobuf.MessageParser<Actor_PushTranslateDoorResMessage> Parser { get { return _parser; } }
		/// <summary>
		/// MergeFrom zeroes all three fields first, because the instance it fills comes from
		/// MessagePool.
		/// </summary>
		private static readonly Google.Protobuf.MessageParser<Actor_PushTranslateDoorResMessage> _parser = new Google.Protobuf.MessageParser<Actor_PushTranslateDoorResMessage>(() => { return (Actor_PushTranslateDoorResMessage)MessagePool.Instance.Fetch(typeof(Actor_PushTranslateDoorResMessage)); });

		public void WriteTo(Google.Protobuf.CodedOutputStream output) {
			if (ResIndex != 0) {
				output.WriteRawTag(8);
				output.WriteInt32(ResIndex);
			}
			if (ConfigId != 0) {
				output.WriteRawTag(16);
				// ConfigId is an int64 here, written as a varint under tag 16 (field 2).
				output.WriteInt64(ConfigId);
			}
			if (ActorId != 0) {
				// The bytes 240,5 decode to 752, which is field 94 varint. The other messages in
				// this set put ActorId on field 93 (744), so the two layouts do not read each
				// other's ActorId.
				output.WriteRawTag(240, 5);
				output.WriteInt64(ActorId);
			}
		}

		public int CalculateSize() {
			var num = 0;
			if (ActorId != 0) {
				num += 2 + Google.Protobuf.CodedOutputStream.ComputeInt64Size(ActorId);
			}
			if (ResIndex != 0) {
				num += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(ResIndex);
			}
			if (ConfigId != 0) {
				// A ConfigId of 1 adds 1 + 1 = 2 bytes, while a negative value takes ten varint
				// bytes.
				num += 1 + Google.Protobuf.CodedOutputStream.ComputeInt64Size(ConfigId);
			}
			return num;
		}

		public void MergeFrom(Google.Protobuf.CodedInputStream input) {
			resIndex_ = 0;
			configId_ = 0L;
			actorId_ = 0L;
			uint num;
			while ((num = input.ReadTag()) != 0) {
				switch(num) {
					case 8: {
						ResIndex = input.ReadInt32();
						continue;
					}
					case 16: {
						ConfigId = input.ReadInt64();
						continue;
					}
					case 752: {
						ActorId = input.ReadInt64();
						continue;
					}
				}
				input.SkipLastField();
			}
		}

	}
}
