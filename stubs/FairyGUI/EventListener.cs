// Stand-in for FairyGUI's EventListener and its EventCallback0/EventCallback1 delegates: a list of callbacks for one event of one owner.
using System;
using System.Collections.Generic;

namespace FairyGUI
{
    public delegate void EventCallback0();

    public delegate void EventCallback1(EventContext context);

    public class EventListener
    {
        private readonly List<Delegate> _callbacks = new List<Delegate>();

        public EventListener(object owner, string type)
        {
            this.owner = owner;
            this.type = type;
        }

        public object owner { get; }

        public string type { get; }

        public bool isEmpty => _callbacks.Count == 0;

        public void Add(EventCallback1 callback)
        {
            if (callback != null && !_callbacks.Contains(callback))
            {
                _callbacks.Add(callback);
            }
        }

        public void Add(EventCallback0 callback)
        {
            if (callback != null && !_callbacks.Contains(callback))
            {
                _callbacks.Add(callback);
            }
        }

        public void Remove(EventCallback1 callback)
        {
            _callbacks.Remove(callback);
        }

        public void Remove(EventCallback0 callback)
        {
            _callbacks.Remove(callback);
        }

        /// <summary>Replaces every callback with this one.</summary>
        public void Set(EventCallback1 callback)
        {
            _callbacks.Clear();
            Add(callback);
        }

        /// <summary>Replaces every callback with this one.</summary>
        public void Set(EventCallback0 callback)
        {
            _callbacks.Clear();
            Add(callback);
        }

        public void Clear()
        {
            _callbacks.Clear();
        }

        /// <summary>Dispatches the event; returns whether a callback prevented the default.</summary>
        public bool Call()
        {
            return Call(null);
        }

        /// <summary>Dispatches the event with data; returns whether a callback prevented the default.</summary>
        public bool Call(object data)
        {
            if (_callbacks.Count == 0)
            {
                return false;
            }
            EventContext context = new EventContext { sender = owner, initiator = owner, type = type, data = data };
            // A callback may Set/Clear this listener: call the ones present when the event began.
            foreach (Delegate d in _callbacks.ToArray())
            {
                if (d is EventCallback1 c1)
                {
                    c1(context);
                }
                else if (d is EventCallback0 c0)
                {
                    c0();
                }
            }
            return context._defaultPrevented;
        }
    }
}
