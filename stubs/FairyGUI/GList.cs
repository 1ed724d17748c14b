// Stand-in for FairyGUI's GList: a component whose children are items made from defaultItem and kept in a pool when removed.
using System.Collections.Generic;

namespace FairyGUI
{
    public class GList : GComponent
    {
        private readonly Queue<GObject> _pool = new Queue<GObject>();

        /// <summary>URL ("ui://" + package id + resource id) of the item made by AddItemFromPool().</summary>
        internal string defaultItem;

        /// <summary>Takes an item out of the pool (skipping released ones), or creates one, and adds it.</summary>
        public GObject AddItemFromPool()
        {
            while (_pool.Count > 0)
            {
                GObject obj = _pool.Dequeue();
                if (!obj.isDisposed)
                {
                    return AddChild(obj);
                }
            }
            return AddChild(UIPackage.CreateObjectFromURL(defaultItem));
        }

        public void RemoveChildToPool(GObject child)
        {
            RemoveChild(child);
            if (!child.isDisposed)
            {
                _pool.Enqueue(child);
            }
        }

        public void RemoveChildrenToPool()
        {
            while (numChildren > 0)
            {
                RemoveChildToPool(GetChildAt(0));
            }
        }

        public override void Dispose()
        {
            if (isDisposed)
            {
                return;
            }
            foreach (GObject obj in _pool)
            {
                obj.Dispose();
            }
            _pool.Clear();
            base.Dispose();
        }
    }
}
