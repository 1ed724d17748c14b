// Stands in for Google.Protobuf.ProtoPreconditions (ET's trimmed protobuf runtime): the null check the generated setters call.
extern alias googlepb;

namespace Google.Protobuf
{
    public static class ProtoPreconditions
    {
        public static T CheckNotNull<T>(T value, string name) where T : class
        {
            return googlepb::Google.Protobuf.ProtoPreconditions.CheckNotNull(value, name);
        }
    }
}
