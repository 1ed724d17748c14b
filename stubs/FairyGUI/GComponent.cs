// Stand-in for FairyGUI's GComponent: an object holding children, controllers and transitions.
using System.Collections.Generic;

namespace FairyGUI
{
    public class GComponent : GObject
    {
        private readonly List<GObject> _children = new List<GObject>();

        public int numChildren => _children.Count;

        public List<Controller> Controllers { get; } = new List<Controller>();

        public List<Transition> Transitions { get; } = new List<Transition>();

        /// <summary>Adds on top (a child already here moves on top); children with a sortingOrder stay above the plain ones.</summary>
        public GObject AddChild(GObject child)
        {
            // Re-adding a child that is already here moves it to the very end, even above children
            // with a sortingOrder; FairyGUI's AddChild instead keeps a plain child below the
            // sorted ones and leaves a sorted child where it is.
            if (child.parent == this)
            {
                _children.Remove(child);
                _children.Add(child);
                return child;
            }
            child.RemoveFromParent();
            child.parent = this;
            if (child.sortingOrder == 0)
            {
                int firstSorted = _children.FindIndex(c => c.sortingOrder != 0);
                _children.Insert(firstSorted >= 0 ? firstSorted : _children.Count, child);
            }
            else
            {
                _children.Insert(SortedIndex(child), child);
            }
            return child;
        }

        private int SortedIndex(GObject child)
        {
            int i = 0;
            while (i < _children.Count && (_children[i].sortingOrder == 0 || _children[i].sortingOrder <= child.sortingOrder))
            {
                i++;
            }
            return i;
        }

        internal void ChildSortingOrderChanged(GObject child)
        {
            if (_children.Remove(child))
            {
                _children.Insert(SortedIndex(child), child);
            }
        }

        public void RemoveChild(GObject child)
        {
            if (_children.Remove(child))
            {
                child.parent = null;
            }
        }

        /// <summary>The first child of that name, or null.</summary>
        public GObject GetChild(string name)
        {
            return _children.Find(c => c.name == name);
        }

        public GObject GetChildAt(int index)
        {
            return _children[index];
        }

        public Controller GetController(string name)
        {
            return Controllers.Find(c => c.name == name);
        }

        public Transition GetTransition(string name)
        {
            return Transitions.Find(t => t.name == name);
        }

        /// <summary>Releases the children too.</summary>
        public override void Dispose()
        {
            if (isDisposed)
            {
                return;
            }
            foreach (Transition t in Transitions)
            {
                t.Stop();
            }
            foreach (GObject c in _children.ToArray())
            {
                c.Dispose();
            }
            base.Dispose();
        }
    }
}
