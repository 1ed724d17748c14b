// Stands in for Google.Protobuf.MessageParser<T> (ET's trimmed protobuf runtime): makes a message from its factory and fills it from bytes.
using System;

namespace Google.Protobuf
{
    public class MessageParser<T> where T : IMessage
    {
        private readonly Func<T> factory;

        public MessageParser(Func<T> factory)
        {
            this.factory = factory;
        }

        internal T CreateTemplate()
        {
            return this.factory();
        }

        public T ParseFrom(byte[] data)
        {
            ProtoPreconditions.CheckNotNull(data, "data");
            T message = this.factory();
            message.MergeFrom(new CodedInputStream(data));
            return message;
        }
    }
}
