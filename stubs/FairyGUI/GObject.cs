// Stand-in for FairyGUI's GObject: the base of every UI object (name, visible, touchable, alpha, position, scale, data, parent, events). Nothing is drawn.
using System;
using UnityEngine;

namespace FairyGUI
{
    public class GObject
    {
        /// <summary>Object id inside its component (as in the package file).</summary>
        public string id;

        /// <summary>Name inside its parent component; GComponent.GetChild looks it up.</summary>
        public string name = string.Empty;

        /// <summary>User data.</summary>
        public object data;

        private bool _visible = true;
        private bool _touchable = true;
        private bool _grayed;
        private float _alpha = 1f;
        private float _x, _y, _z;
        private float _width, _height;
        private float _scaleX = 1f, _scaleY = 1f;
        private int _sortingOrder;
        private EventListener _onClick;
        private EventListener _onDrop;

        /// <summary>The display gear: the object shows only on some pages of a controller of its parent.</summary>
        internal GearDisplay gearDisplay;

        public GComponent parent { get; internal set; }

        /// <summary>URL of the package item this object was created from ("ui://" + package id + resource id), if any.</summary>
        public string resourceURL { get; internal set; }

        public bool isDisposed { get; private set; }

        public bool visible
        {
            get => _visible;
            set => _visible = value;
        }

        /// <summary>
        /// False while a display gear hides the object (its controller is on a page the gear does not list).
        /// The object is shown when visible and internalVisible both hold, up to the root.
        /// </summary>
        public bool internalVisible => gearDisplay == null || gearDisplay.Shows();

        public bool touchable
        {
            get => _touchable;
            set => _touchable = value;
        }

        public bool grayed
        {
            get => _grayed;
            set => _grayed = value;
        }

        /// <summary>enabled = not grayed and touchable; setting it sets both.</summary>
        public bool enabled
        {
            get => !_grayed && _touchable;
            set
            {
                _grayed = !value;
                _touchable = value;
            }
        }

        public float alpha
        {
            get => _alpha;
            set => _alpha = value < 0f ? 0f : (value > 1f ? 1f : value);
        }

        public bool draggable { get; set; }

        public float x
        {
            get => _x;
            set => _x = value;
        }

        public float y
        {
            get => _y;
            set => _y = value;
        }

        public float z
        {
            get => _z;
            set => _z = value;
        }

        public Vector2 xy
        {
            get => new Vector2(_x, _y);
            set => SetXY(value.x, value.y);
        }

        public Vector3 position
        {
            get => new Vector3(_x, _y, _z);
            set => SetPosition(value.x, value.y, value.z);
        }

        public void SetXY(float xv, float yv)
        {
            _x = xv;
            _y = yv;
        }

        public void SetPosition(float xv, float yv, float zv)
        {
            _x = xv;
            _y = yv;
            _z = zv;
        }

        public float width
        {
            get => _width;
            set => _width = value;
        }

        public float height
        {
            get => _height;
            set => _height = value;
        }

        public Vector2 size
        {
            get => new Vector2(_width, _height);
            set => SetSize(value.x, value.y);
        }

        public void SetSize(float wv, float hv)
        {
            _width = wv;
            _height = hv;
        }

        public float scaleX
        {
            get => _scaleX;
            set => _scaleX = value;
        }

        public float scaleY
        {
            get => _scaleY;
            set => _scaleY = value;
        }

        public Vector2 scale
        {
            get => new Vector2(_scaleX, _scaleY);
            set => SetScale(value.x, value.y);
        }

        public void SetScale(float sx, float sy)
        {
            _scaleX = sx;
            _scaleY = sy;
        }

        /// <summary>Children with a higher sortingOrder stay above the others in their parent.</summary>
        public int sortingOrder
        {
            get => _sortingOrder;
            set
            {
                if (value < 0)
                {
                    value = 0;
                }
                if (_sortingOrder == value)
                {
                    return;
                }
                _sortingOrder = value;
                parent?.ChildSortingOrderChanged(this);
            }
        }

        /// <summary>Text of the object; GTextField, GButton (its title) and the bars override it.</summary>
        public virtual string text
        {
            get => null;
            set { }
        }

        public virtual string icon
        {
            get => null;
            set { }
        }

        public EventListener onClick => _onClick ?? (_onClick = new EventListener(this, "onClick"));

        /// <summary>Fired on the object something is dropped on; context.data is the drag data.</summary>
        public EventListener onDrop => _onDrop ?? (_onDrop = new EventListener(this, "onDrop"));

        public GComponent asCom => this as GComponent;
        public GButton asButton => this as GButton;
        public GTextField asTextField => this as GTextField;
        public GImage asImage => this as GImage;
        public GGraph asGraph => this as GGraph;
        public GGroup asGroup => this as GGroup;
        public GList asList => this as GList;
        public GProgressBar asProgress => this as GProgressBar;
        public GSlider asSlider => this as GSlider;

        /// <summary>True when the object is attached, through its parents, to GRoot.inst (the screen).</summary>
        public bool onStage
        {
            get
            {
                GObject o = this;
                while (o.parent != null)
                {
                    o = o.parent;
                }
                return o == GRoot.inst;
            }
        }

        /// <summary>Centers the object in its parent (or the screen when it has none).</summary>
        public void Center()
        {
            Center(false);
        }

        public void Center(bool restraint)
        {
            GObject r = parent ?? (GObject)GRoot.inst;
            SetXY((int)((r.width - width) / 2), (int)((r.height - height) / 2));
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

        /// <summary>A screen point to this object's space.</summary>
        public Vector2 GlobalToLocal(Vector2 pt)
        {
            Vector2 origin = LocalToGlobal(Vector2.zero);
            Vector2 unit = LocalToGlobal(Vector2.one) - origin;
            return new Vector2(unit.x != 0 ? (pt.x - origin.x) / unit.x : 0, unit.y != 0 ? (pt.y - origin.y) / unit.y : 0);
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

        public override string ToString()
        {
            return GetType().Name + "(" + name + ")";
        }
    }

    /// <summary>Stand-in for FairyGUI's GearDisplay: shows its owner only on the listed page ids of a controller.</summary>
    public class GearDisplay
    {
        public GearDisplay(GObject owner, Controller controller, string[] pages)
        {
            this.owner = owner;
            this.controller = controller;
            this.pages = pages ?? new string[0];
        }

        public GObject owner { get; }

        public Controller controller { get; }

        /// <summary>Page ids on which the owner shows.</summary>
        public string[] pages { get; }

        internal bool Shows()
        {
            if (controller == null || controller.selectedIndex < 0)
            {
                return true;
            }
            return Array.IndexOf(pages, controller.selectedPageId) >= 0;
        }
    }
}
