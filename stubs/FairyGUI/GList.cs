// Stand-in for FairyGUI's GList: a component whose children are items made from defaultItem and kept in a pool when removed.
using System.Collections.Generic;

namespace FairyGUI
{
    public delegate void ListItemRenderer(int index, GObject item);

    public class GList : GComponent
    {
        private readonly Dictionary<string, Queue<GObject>> _pool = new Dictionary<string, Queue<GObject>>();

        /// <summary>URL ("ui://Package/Resource") of the item made by AddItemFromPool().</summary>
        public string defaultItem;

        /// <summary>Called for each item that numItems creates or keeps.</summary>
        public ListItemRenderer itemRenderer;

        /// <summary>Takes an item of the URL (defaultItem when null) out of the pool, or creates one.</summary>
        public GObject GetFromPool(string url)
        {
            if (string.IsNullOrEmpty(url))
            {
                url = defaultItem;
            }
            if (string.IsNullOrEmpty(url))
            {
                return null;
            }
            url = UIPackage.NormalizeURL(url);
            if (_pool.TryGetValue(url, out Queue<GObject> queue))
            {
                while (queue.Count > 0)
                {
                    GObject obj = queue.Dequeue();
                    if (!obj.isDisposed)
                    {
                        return obj;
                    }
                }
            }
            return UIPackage.CreateObjectFromURL(url);
        }

        public void ReturnToPool(GObject obj)
        {
            if (obj == null || obj.isDisposed)
            {
                return;
            }
            string url = obj.resourceURL ?? UIPackage.NormalizeURL(defaultItem) ?? string.Empty;
            if (!_pool.TryGetValue(url, out Queue<GObject> queue))
            {
                _pool[url] = queue = new Queue<GObject>();
            }
            if (!queue.Contains(obj))
            {
                queue.Enqueue(obj);
            }
        }

        public GObject AddItemFromPool()
        {
            return AddItemFromPool(null);
        }

        public GObject AddItemFromPool(string url)
        {
            GObject obj = GetFromPool(url);
            return obj == null ? null : AddChild(obj);
        }

        public void RemoveChildToPool(GObject child)
        {
            RemoveChild(child);
            ReturnToPool(child);
        }

        public void RemoveChildToPoolAt(int index)
        {
            ReturnToPool(RemoveChildAt(index));
        }

        public void RemoveChildrenToPool()
        {
            RemoveChildrenToPool(0, -1);
        }

        public void RemoveChildrenToPool(int beginIndex, int endIndex)
        {
            if (endIndex < 0 || endIndex >= numChildren)
            {
                endIndex = numChildren - 1;
            }
            for (int i = beginIndex; i <= endIndex; ++i)
            {
                RemoveChildToPoolAt(beginIndex);
            }
        }

        /// <summary>The number of items; setting it adds items from the pool or returns the extra ones, then renders each.</summary>
        public int numItems
        {
            get => numChildren;
            set
            {
                while (numChildren < value)
                {
                    if (AddItemFromPool() == null)
                    {
                        break;
                    }
                }
                if (numChildren > value)
                {
                    RemoveChildrenToPool(value, -1);
                }
                if (itemRenderer != null)
                {
                    for (int i = 0; i < numChildren; i++)
                    {
                        itemRenderer(i, GetChildAt(i));
                    }
                }
            }
        }

        public override void Dispose()
        {
            if (isDisposed)
            {
                return;
            }
            foreach (Queue<GObject> queue in _pool.Values)
            {
                foreach (GObject obj in queue)
                {
                    obj.Dispose();
                }
            }
            _pool.Clear();
            base.Dispose();
        }
    }
}
