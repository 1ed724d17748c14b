// Stand-in for FairyGUI's EventContext: what a listener receives when an event is dispatched.
namespace FairyGUI
{
    /// <summary>
    /// Only data here; FairyGUI's also carries sender and type.
    /// </summary>
    public class EventContext
    {
        /// <summary>Event data, e.g. the drag data for onDrop.</summary>
        public object data;
    }
}
