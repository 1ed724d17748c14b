// Stands in for Google.Protobuf.IMessage as trimmed by the ET framework: only the wire methods the generated messages implement.
namespace Google.Protobuf
{
    public interface IMessage
    {
        void MergeFrom(CodedInputStream input);

        void WriteTo(CodedOutputStream output);

        int CalculateSize();
    }
}
