// Stand-in for FairyGUI's GObject: the base of every UI object (name, visible, touchable, alpha, position, scale, data, parent, events). Nothing is drawn.
using System;
using UnityEngine;

namespace FairyGUI
{
    public class GObject
    {
        /// <summary>Name inside its parent component; GComponent.GetChild looks it up.</summary>
        public string name = string.Empty;

        /// <summary>User data.</summary>
        public object data;

        private float _x, _y, _z;
        private float _width, _height;
        private float _scaleX = 1f, _scaleY = 1f;
        private int _sortingOrder;
        private EventListener _onClick;
        private EventListener _onDrop;

        /// <summary>The display gear: the object shows only on some pages of a controller of its parent.</summary>
        internal GearDisplay gearDisplay;

        public GComponent parent { get; internal set; }

        public bool isDisposed { get; private set; }

        public bool visible { get; set; } = true;

        /// <summary>
        /// False while a display gear hides the object (its controller is on a page the gear does not list).
        /// The object is shown when visible and internalVisible both hold, up to the root.
        /// </summary>
        public bool internalVisible => gearDisplay == null || gearDisplay.Shows();

        public bool touchable { get; set; } = true;

        public bool grayed { get; set; }

        /// <summary>enabled = not grayed and touchable; setting it sets both.</summary>
        public bool enabled
        {
            get => !grayed && touchable;
            set
            {
                grayed = !value;
                touchable = value;
            }
        }

        public float alpha { get; set; } = 1f;

        public bool draggable { get; set; }

        /// <summary>
        /// x and y can only be read here, so set them with SetXY or position; in FairyGUI both also
        /// have setters.
        /// </summary>
        public float x => _x;

        public float y => _y;

        public Vector3 position
        {
            get => new Vector3(_x, _y, _z);
            set
            {
                _x = value.x;
                _y = value.y;
                _z = value.z;
            }
        }

        public void SetXY(float xv, float yv)
        {
            _x = xv;
            _y = yv;
        }

        public void SetSize(float wv, float hv)
        {
            _width = wv;
            _height = hv;
        }

        public Vector2 scale
        {
            get => new Vector2(_scaleX, _scaleY);
            set
            {
                _scaleX = value.x;
                _scaleY = value.y;
            }
        }

        /// <summary>Children with a higher sortingOrder stay above the others in their parent.</summary>
        public int sortingOrder
        {
            get => _sortingOrder;
            set
            {
                if (_sortingOrder == value)
                {
                    return;
                }
                _sortingOrder = value;
                parent?.ChildSortingOrderChanged(this);
            }
        }

        public EventListener onClick => _onClick ?? (_onClick = new EventListener());

        /// <summary>Fired on the object something is dropped on; context.data is the drag data.</summary>
        public EventListener onDrop => _onDrop ?? (_onDrop = new EventListener());

        public GComponent asCom => this as GComponent;

        /// <summary>Centers the object in its parent (or the screen when it has none).</summary>
        public void Center()
        {
            GObject r = parent ?? GRoot.inst;
            SetXY((int)((r._width - _width) / 2), (int)((r._height - _height) / 2));
        }

        /// <summary>A point in this object's space to screen space (positions and scales of the parents).</summary>
        public Vector2 LocalToGlobal(Vector2 pt)
        {
            float px = pt.x, py = pt.y;
            for (GObject o = this; o != null && o != GRoot.inst; o = o.parent)
            {
                px = o._x + px * o._scaleX;
                py = o._y + py * o._scaleY;
            }
            return new Vector2(px, py);
        }

        public void RemoveFromParent()
        {
            parent?.RemoveChild(this);
        }

        /// <summary>Removes the object from its parent and releases it; safe to call twice.</summary>
        public virtual void Dispose()
        {
            if (isDisposed)
            {
                return;
            }
            isDisposed = true;
            RemoveFromParent();
            _onClick?.Clear();
            _onDrop?.Clear();
            data = null;
        }
    }

    /// <summary>Stand-in for FairyGUI's GearDisplay: shows its owner only on the listed pages of a controller.</summary>
    public class GearDisplay
    {
        private readonly Controller _controller;
        private readonly int[] _pages;

        public GearDisplay(Controller controller, int[] pages)
        {
            _controller = controller;
            _pages = pages;
        }

        internal bool Shows()
        {
            return Array.IndexOf(_pages, _controller.selectedIndex) >= 0;
        }
    }
}
