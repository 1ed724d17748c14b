// Stands in for Google.Protobuf.FieldCodec and FieldCodec<T> (ET's trimmed protobuf runtime): how one repeated field's values are tagged, written, read and sized.
extern alias googlepb;

using System;
using WireFormat = googlepb::Google.Protobuf.WireFormat;

namespace Google.Protobuf
{
    /// <summary>
    /// Only Int32, Int64 and message codecs exist here; Google.Protobuf's FieldCodec also offers
    /// ForString, ForBool, ForEnum and the other scalar kinds.
    /// </summary>
    public static class FieldCodec
    {
        public static FieldCodec<int> ForInt32(uint tag)
        {
            return new FieldCodec<int>(input => input.ReadInt32(), (output, value) => output.WriteInt32(value), CodedOutputStream.ComputeInt32Size, tag, true);
        }

        public static FieldCodec<long> ForInt64(uint tag)
        {
            return new FieldCodec<long>(input => input.ReadInt64(), (output, value) => output.WriteInt64(value), CodedOutputStream.ComputeInt64Size, tag, true);
        }

        public static FieldCodec<T> ForMessage<T>(uint tag, MessageParser<T> parser) where T : class, IMessage
        {
            return new FieldCodec<T>(
                input =>
                {
                    T message = parser.CreateTemplate();
                    input.ReadMessage(message);
                    return message;
                },
                (output, value) => output.WriteMessage(value),
                CodedOutputStream.ComputeMessageSize,
                tag,
                false);
        }
    }

    public sealed class FieldCodec<T>
    {
        internal FieldCodec(Func<CodedInputStream, T> reader, Action<CodedOutputStream, T> writer, Func<T, int> sizeCalculator, uint tag, bool packable)
        {
            this.ValueReader = reader;
            this.ValueWriter = writer;
            this.ValueSizeCalculator = sizeCalculator;
            this.Tag = tag;
            this.Packable = packable;
            // A scalar codec whose tag says length-delimited writes its values packed, as protoc's proto3 code does.
            this.PackedRepeatedField = packable && WireFormat.GetTagWireType(tag) == WireFormat.WireType.LengthDelimited;
        }

        internal Func<CodedInputStream, T> ValueReader { get; }

        internal Action<CodedOutputStream, T> ValueWriter { get; }

        internal Func<T, int> ValueSizeCalculator { get; }

        internal uint Tag { get; }

        /// <summary>Scalar values, which may travel packed.</summary>
        internal bool Packable { get; }

        internal bool PackedRepeatedField { get; }
    }
}
