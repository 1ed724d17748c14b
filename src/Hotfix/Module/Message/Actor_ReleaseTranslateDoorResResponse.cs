/*
 * Encodes, in protobuf wire form, the reply carrying a Success flag together with RpcId, Error and
 * a Message string. WriteTo writes only non-default fields, and CalculateSize counts exactly those
 * bytes. MergeFrom resets all four fields and then reads tags until the input ends. A false
 * Success, a zero Error or an empty Message therefore travel as nothing and come back as defaults.
 */
namespace ETHotfix
{
	using Google.Protobuf;

	[ETModel.Message(HotfixOpcode.Actor_ReleaseTranslateDoorResResponse)]
	public class Actor_ReleaseTranslateDoorResResponse : Google.Protobuf.IMessage, IActorLocationResponse, IActorResponse, IResponse {
		private int rpcId_;
		public int RpcId {
			get {
				return rpcId_;
			}
			set {
				rpcId_ = value;
			}
		}
		private int error_;
		public int Error {
			get {
				return error_;
			}
			set {
				error_ = value;
			}
		}

		/// <summary>
		/// Defaults to "", and the setter throws ArgumentNullException on null through
		/// CheckNotNull. This keeps Message.Length usable in WriteTo and CalculateSize.
		/// </summary>
		private string message_ = "";
		public string Message {
			get {
				return message_;
			}
			set {
				message_ = Google.Protobuf.ProtoPreconditions.CheckNotNull(value, "value");
			}
		}
		private bool success_;
		public bool Success {
			get {
				return success_;
			}
			set {
				success_ = value;
			}
		}

		public static Google.Protobuf.MessageParser<Actor_ReleaseTranslateDoorResResponse> Parser { get { return _parser; } }
		private static readonly Google.Protobuf.MessageParser<Actor_ReleaseTranslateDoorResResponse> _parser = new Google.Protobuf.MessageParser<Actor_ReleaseTranslateDoorResResponse>(() => { return (Actor_ReleaseTranslateDoorResResponse)MessagePool.Instance.Fetch(typeof(Actor_ReleaseTranslateDoorResResponse)); });

		public void WriteTo(Google.Protobuf.CodedOutputStream output) {
			if (Success != false) {
				// Tag 8 is field 1 varint; a bool is written as the single byte 1.
				output.WriteRawTag(8);
				output.WriteBool(Success);
			}
			if (RpcId != 0) {
				output.WriteRawTag(208, 5);
				output.WriteInt32(RpcId);
			}
			if (Error != 0) {
				// 216,5 is tag 728, field 91 varint.
				output.WriteRawTag(216, 5);
				output.WriteInt32(Error);
			}
			if (Message.Length != 0) {
				// 226,5 is tag 738, field 92 with wire type 2: a length prefix, then the UTF-8
				// bytes.
				output.WriteRawTag(226, 5);
				output.WriteString(Message);
			}
		}

		public int CalculateSize() {
			var num = 0;
			if (RpcId != 0) {
				num += 2 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(RpcId);
			}
			if (Error != 0) {
				num += 2 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(Error);
			}
			if (Message.Length != 0) {
				num += 2 + Google.Protobuf.CodedOutputStream.ComputeStringSize(Message);
			}
			if (Success != false) {
				// One tag byte plus one value byte, since true is encoded as 1.
				num += 1 + 1;
			}
			return num;
		}

		public void MergeFrom(Google.Protobuf.CodedInputStream input) {
			success_ = false;
			rpcId_ = 0;
			error_ = 0;
			// Reset to "" directly, so a reply read with no field 92 has an empty Message.
			message_ = "";
			uint num;
			while ((num = input.ReadTag()) != 0) {
				switch(num) {
					case 8: {
						Success = input.ReadBool();
						continue;
					}
					case 720: {
						RpcId = input.ReadInt32();
						continue;
					}
					case 728: {
						Error = input.ReadInt32();
						continue;
					}
					case 738: {
						Message = input.ReadString();
						continue;
					}
				}
				input.SkipLastField();
			}
		}

	}
}
