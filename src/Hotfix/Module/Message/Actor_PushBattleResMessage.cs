/*
 * Carries a resource name string and an int32 ConfigId along with RpcId and ActorId, in protobuf
 * wire form. WriteTo emits the fields that are non-empty or non-zero, and CalculateSize counts
 * those same bytes. MergeFrom resets the instance and then reads tags until ReadTag returns 0 at
 * the end of input. A field left at its default is absent on the wire and comes back as that
 * default, so defaults round-trip.
 */
namespace ETHotfix
{
	using Google.Protobuf;

	// Unit模块
	[ETModel.Message(HotfixOpcode.Actor_PushBattleResMessage)]
	public class Actor_PushBattleResMessage : Google.Protobuf.IMessage, IActorLocationMessage, IActorRequest, IRequest {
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

		/// <summary>
		/// Starts as "" rather than null, and the setter throws ArgumentNullException for null
		/// through CheckNotNull. WriteTo and CalculateSize can therefore read ResName.Length with
		/// no null check.
		/// </summary>
		private string resName_ = "";
		public string ResName {
			get {
				return resName_;
			}
			set {
				resName_ = Google.Protobuf.ProtoPreconditions.CheckNotNull(value, "value");
			}
		}
		private int configId_;
		public int ConfigId {
			get {
				return configId_;
			}
			set {
				configId_ = value;
			}
		}

		public static Google.Protobuf.MessageParser<Actor_PushBattleResMessage> Parser { get { return _parser; } }
		private static readonly Google.Protobuf.MessageParser<Actor_PushBattleResMessage> _parser = new Google.Protobuf.MessageParser<Actor_PushBattleResMessage>(() => { return (Actor_PushBattleResMessage)MessagePool.Instance.Fetch(typeof(Actor_PushBattleResMessage)); });

		public void WriteTo(Google.Protobuf.CodedOutputStream output) {
			if (ResName.Length != 0) {
				// Tag 10 is field 1 with wire type 2 (length-delimited): a varint byte count, then
				// the UTF-8 bytes.
				output.WriteRawTag(10);
				output.WriteString(ResName);
			}
			if (ConfigId != 0) {
				// Tag 16 is field 2 with wire type 0, a varint.
				output.WriteRawTag(16);
				output.WriteInt32(ConfigId);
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
			if (ResName.Length != 0) {
				// ComputeStringSize includes the length prefix, so a ResName of "ab" adds 1 + (1 +
				// 2) = 4 bytes.
				num += 1 + Google.Protobuf.CodedOutputStream.ComputeStringSize(ResName);
			}
			if (ConfigId != 0) {
				num += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(ConfigId);
			}
			return num;
		}

		public void MergeFrom(Google.Protobuf.CodedInputStream input) {
			resName_ = "";
			configId_ = 0;
			rpcId_ = 0;
			actorId_ = 0L;
			uint num;
			while ((num = input.ReadTag()) != 0) {
				switch(num) {
					case 10: {
						ResName = input.ReadString();
						continue;
					}
					case 16: {
						ConfigId = input.ReadInt32();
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
				// Tags outside the four known ones are skipped rather than rejected.
				input.SkipLastField();
			}
		}
	}
}
