// Stands in for Google.Protobuf.Collections.RepeatedField<T> (ET's trimmed protobuf runtime): the list behind a repeated field and its packed/unpacked wire form.
extern alias googlepb;

using System.Collections;
using System.Collections.Generic;
using WireFormat = googlepb::Google.Protobuf.WireFormat;

namespace Google.Protobuf.Collections
{
    /// <summary>
    /// Only IEnumerable&lt;T&gt; here; Google.Protobuf's RepeatedField&lt;T&gt; also implements
    /// IList&lt;T&gt;, IDeepCloneable and IEquatable, so Insert, Remove, AddRange, Clone and
    /// equality by content are not available.
    /// </summary>
    public sealed class RepeatedField<T> : IEnumerable<T>
    {
        private readonly List<T> list = new List<T>();

        public int Count => this.list.Count;

        /// <summary>
        /// Get-only here, unlike Google.Protobuf, where the indexer can also replace an element.
        /// </summary>
        public T this[int index] => this.list[index];

        public void Clear() => this.list.Clear();

        public void Add(T item)
        {
            if (item == null)
            {
                throw new System.ArgumentNullException(nameof(item));
            }
            this.list.Add(item);
        }

        public IEnumerator<T> GetEnumerator() => this.list.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => this.GetEnumerator();

        /// <summary>Reads the entry the input's last tag introduced: a run of packed values, or one value.</summary>
        public void AddEntriesFrom(CodedInputStream input, FieldCodec<T> codec)
        {
            // A scalar field under a length-delimited tag is packed, whichever form the codec writes.
            if (codec.Packable && WireFormat.GetTagWireType(input.LastTag) == WireFormat.WireType.LengthDelimited)
            {
                CodedInputStream packed = input.ReadLengthDelimited();
                while (!packed.IsAtEnd)
                {
                    this.list.Add(codec.ValueReader(packed));
                }
                return;
            }
            this.list.Add(codec.ValueReader(input));
        }

        public void WriteTo(CodedOutputStream output, FieldCodec<T> codec)
        {
            if (this.list.Count == 0)
            {
                return;
            }
            if (codec.PackedRepeatedField)
            {
                output.WriteTag(codec.Tag);
                output.WriteLength(this.CalculatePackedDataSize(codec));
                foreach (T value in this.list)
                {
                    codec.ValueWriter(output, value);
                }
                return;
            }
            foreach (T value in this.list)
            {
                output.WriteTag(codec.Tag);
                codec.ValueWriter(output, value);
            }
        }

        public int CalculateSize(FieldCodec<T> codec)
        {
            if (this.list.Count == 0)
            {
                return 0;
            }
            int tagSize = CodedOutputStream.ComputeTagSize(codec.Tag);
            if (codec.PackedRepeatedField)
            {
                int dataSize = this.CalculatePackedDataSize(codec);
                return tagSize + CodedOutputStream.ComputeLengthSize(dataSize) + dataSize;
            }
            int size = this.list.Count * tagSize;
            foreach (T value in this.list)
            {
                size += codec.ValueSizeCalculator(value);
            }
            return size;
        }

        private int CalculatePackedDataSize(FieldCodec<T> codec)
        {
            int size = 0;
            foreach (T value in this.list)
            {
                size += codec.ValueSizeCalculator(value);
            }
            return size;
        }
    }
}
