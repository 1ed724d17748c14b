// Stand-in for FairyGUI's GComponent: an object holding children, controllers and transitions.
using System;
using System.Collections.Generic;

namespace FairyGUI
{
    public class GComponent : GObject
    {
        internal readonly List<GObject> _children = new List<GObject>();
        internal readonly List<Controller> _controllers = new List<Controller>();
        internal readonly List<Transition> _transitions = new List<Transition>();

        public int numChildren => _children.Count;

        public List<Controller> Controllers => _controllers;

        public List<Transition> Transitions => _transitions;

        public GObject AddChild(GObject child)
        {
            return AddChildAt(child, _children.Count);
        }

        public virtual GObject AddChildAt(GObject child, int index)
        {
            if (child == null)
            {
                throw new ArgumentNullException(nameof(child));
            }
            if (index < 0 || index > _children.Count)
            {
                throw new ArgumentOutOfRangeException(nameof(index), "Invalid child index: " + index);
            }
            if (child.parent == this)
            {
                SetChildIndex(child, index);
                return child;
            }
            child.RemoveFromParent();
            child.parent = this;
            // Children with a sortingOrder stay above the plain ones.
            if (child.sortingOrder == 0)
            {
                int firstSorted = _children.FindIndex(c => c.sortingOrder != 0);
                if (firstSorted >= 0 && index > firstSorted)
                {
                    index = firstSorted;
                }
                _children.Insert(index, child);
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

        public GObject RemoveChild(GObject child)
        {
            return RemoveChild(child, false);
        }

        public GObject RemoveChild(GObject child, bool dispose)
        {
            int index = _children.IndexOf(child);
            if (index >= 0)
            {
                RemoveChildAt(index, dispose);
            }
            return child;
        }

        public GObject RemoveChildAt(int index)
        {
            return RemoveChildAt(index, false);
        }

        public virtual GObject RemoveChildAt(int index, bool dispose)
        {
            if (index < 0 || index >= _children.Count)
            {
                throw new ArgumentOutOfRangeException(nameof(index), "Invalid child index: " + index);
            }
            GObject child = _children[index];
            _children.RemoveAt(index);
            child.parent = null;
            if (dispose)
            {
                child.Dispose();
            }
            return child;
        }

        public void RemoveChildren()
        {
            RemoveChildren(0, -1, false);
        }

        public void RemoveChildren(int beginIndex, int endIndex, bool dispose)
        {
            if (endIndex < 0 || endIndex >= _children.Count)
            {
                endIndex = _children.Count - 1;
            }
            for (int i = beginIndex; i <= endIndex; ++i)
            {
                RemoveChildAt(beginIndex, dispose);
            }
        }

        /// <summary>The first child of that name, or null.</summary>
        public GObject GetChild(string name)
        {
            foreach (GObject c in _children)
            {
                if (c.name == name)
                {
                    return c;
                }
            }
            return null;
        }

        public GObject GetChildById(string id)
        {
            foreach (GObject c in _children)
            {
                if (c.id == id)
                {
                    return c;
                }
            }
            return null;
        }

        public GObject GetChildAt(int index)
        {
            if (index < 0 || index >= _children.Count)
            {
                throw new ArgumentOutOfRangeException(nameof(index), "Invalid child index: " + index);
            }
            return _children[index];
        }

        public int GetChildIndex(GObject child)
        {
            return _children.IndexOf(child);
        }

        public void SetChildIndex(GObject child, int index)
        {
            int old = _children.IndexOf(child);
            if (old < 0)
            {
                throw new ArgumentException("Not a child of this container");
            }
            _children.RemoveAt(old);
            if (index > _children.Count)
            {
                index = _children.Count;
            }
            _children.Insert(index, child);
        }

        public GObject[] GetChildren()
        {
            return _children.ToArray();
        }

        public void AddController(Controller controller)
        {
            controller.parent = this;
            _controllers.Add(controller);
        }

        public Controller GetController(string name)
        {
            foreach (Controller c in _controllers)
            {
                if (c.name == name)
                {
                    return c;
                }
            }
            return null;
        }

        public Controller GetControllerAt(int index)
        {
            return _controllers[index];
        }

        internal void AddTransition(Transition transition)
        {
            transition.owner = this;
            _transitions.Add(transition);
        }

        public Transition GetTransition(string name)
        {
            foreach (Transition t in _transitions)
            {
                if (t.name == name)
                {
                    return t;
                }
            }
            return null;
        }

        public Transition GetTransitionAt(int index)
        {
            return _transitions[index];
        }

        /// <summary>Releases the children too.</summary>
        public override void Dispose()
        {
            if (isDisposed)
            {
                return;
            }
            foreach (Transition t in _transitions)
            {
                t.Stop(false, false);
            }
            foreach (GObject c in _children.ToArray())
            {
                c.Dispose();
            }
            base.Dispose();
        }
    }
}
