// Stand-in for FairyGUI's EventContext: what a listener receives when an event is dispatched (sender, type, data).
namespace FairyGUI
{
    public class EventContext
    {
        internal bool _defaultPrevented;

        /// <summary>The object the listener was attached to (a GObject or a Controller).</summary>
        public object sender { get; internal set; }

        /// <summary>The object where the event began.</summary>
        public object initiator { get; internal set; }

        public string type { get; internal set; }

        /// <summary>Event data, e.g. the drag data for onDrop.</summary>
        public object data;

        public void PreventDefault()
        {
            _defaultPrevented = true;
        }

        public bool isDefaultPrevented => _defaultPrevented;
    }
}
