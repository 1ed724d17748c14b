// Stands in for Google.Protobuf.CodedOutputStream (ET's trimmed protobuf runtime); the wire encoding is done by the real Google.Protobuf package behind the extern alias.
extern alias googlepb;

using System.IO;
using Real = googlepb::Google.Protobuf.CodedOutputStream;

namespace Google.Protobuf
{
    public sealed class CodedOutputStream
    {
        private readonly Real output;

        public CodedOutputStream(Stream output)
        {
            // The stream is left open, and this class has no Dispose, so callers must call Flush;
            // Google.Protobuf's class is IDisposable and, with this constructor, disposes the
            // stream.
            this.output = new Real(output, true);
        }

        public void Flush() => this.output.Flush();

        public void WriteRawTag(byte b1) => this.output.WriteRawTag(b1);

        public void WriteRawTag(byte b1, byte b2) => this.output.WriteRawTag(b1, b2);

        internal void WriteTag(uint tag) => this.output.WriteTag(tag);

        internal void WriteLength(int length) => this.output.WriteLength(length);

        public void WriteInt32(int value) => this.output.WriteInt32(value);

        public void WriteInt64(long value) => this.output.WriteInt64(value);

        public void WriteFloat(float value) => this.output.WriteFloat(value);

        public void WriteBool(bool value) => this.output.WriteBool(value);

        public void WriteString(string value) => this.output.WriteString(value);

        public void WriteMessage(IMessage value)
        {
            this.output.WriteLength(value.CalculateSize());
            value.WriteTo(this);
        }

        public static int ComputeInt32Size(int value) => Real.ComputeInt32Size(value);

        public static int ComputeInt64Size(long value) => Real.ComputeInt64Size(value);

        public static int ComputeStringSize(string value) => Real.ComputeStringSize(value);

        public static int ComputeMessageSize(IMessage value)
        {
            int size = value.CalculateSize();
            return Real.ComputeLengthSize(size) + size;
        }

        internal static int ComputeTagSize(uint tag) => Real.ComputeRawVarint32Size(tag);

        internal static int ComputeLengthSize(int length) => Real.ComputeLengthSize(length);
    }
}
