// Stand-in for FairyGUI's EventListener and its EventCallback0/EventCallback1 delegates: the callback of one event of one owner.
using System;

namespace FairyGUI
{
    public delegate void EventCallback0();

    public delegate void EventCallback1(EventContext context);

    public class EventListener
    {
        private Delegate _callback;

        /// <summary>Replaces every callback with this one.</summary>
        public void Set(EventCallback1 callback)
        {
            _callback = callback;
        }

        /// <summary>Replaces every callback with this one.</summary>
        public void Set(EventCallback0 callback)
        {
            _callback = callback;
        }

        public void Clear()
        {
            _callback = null;
        }

        public void Call(object data = null)
        {
            if (_callback is EventCallback1 c1)
            {
                c1(new EventContext { data = data });
            }
            else if (_callback is EventCallback0 c0)
            {
                c0();
            }
        }
    }
}
