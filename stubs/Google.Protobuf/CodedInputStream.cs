// Stands in for Google.Protobuf.CodedInputStream (ET's trimmed protobuf runtime); the wire decoding is done by the real Google.Protobuf package behind the extern alias.
extern alias googlepb;

using Real = googlepb::Google.Protobuf.CodedInputStream;

namespace Google.Protobuf
{
    public sealed class CodedInputStream
    {
        private readonly Real input;

        public CodedInputStream(byte[] buffer)
        {
            this.input = new Real(buffer);
        }

        /// <summary>The tag ReadTag returned last (0 at the end of the data).</summary>
        internal uint LastTag { get; private set; }

        internal bool IsAtEnd => this.input.IsAtEnd;

        public uint ReadTag()
        {
            this.LastTag = this.input.ReadTag();
            return this.LastTag;
        }

        public void SkipLastField() => this.input.SkipLastField();

        public int ReadInt32() => this.input.ReadInt32();

        public long ReadInt64() => this.input.ReadInt64();

        public float ReadFloat() => this.input.ReadFloat();

        public bool ReadBool() => this.input.ReadBool();

        public string ReadString() => this.input.ReadString();

        /// <summary>Reads a length-delimited embedded message and merges it into <paramref name="builder"/>.</summary>
        public void ReadMessage(IMessage builder)
        {
            builder.MergeFrom(this.ReadLengthDelimited());
        }

        /// <summary>Reads the next length-delimited field (embedded message or packed values) as a stream of its own.</summary>
        internal CodedInputStream ReadLengthDelimited()
        {
            return new CodedInputStream(this.input.ReadBytes().ToByteArray());
        }
    }
}
