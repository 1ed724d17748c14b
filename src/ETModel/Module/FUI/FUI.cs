/*
 * Wraps a FairyGUI GObject as an entity and keeps child FUIs keyed by their GObject names. Add
 * registers a child and can also reparent its GObject. Disposing a node removes it from its
 * parent's table, disposes its children depth-first, and disposes its GObject unless that object
 * is pooled.
 */
using System.Collections.Generic;
using System.Linq;
using ETModel;
using FairyGUI;

namespace ETHotfix
{
	[ObjectSystem]
	public class FUIAwakeSystem : AwakeSystem<FUI, GObject>
	{
		public override void Awake(FUI self, GObject gObject)
		{
			self.GObject = gObject;
		}
	}

	/// <summary>
	/// 一个FairyGUI对象在热更层的实体: 持有它的GObject, 以名字管理子FUI
	/// </summary>
	public class FUI : Entity
	{
		public GObject GObject;

		/// <summary>
		/// true: GObject来自FairyGUI的池(如GList的项), Dispose时不释放GObject
		/// </summary>
		public bool isFromFGUIPool = false;

		private readonly Dictionary<string, FUI> children = new Dictionary<string, FUI>();

		/// <summary>
		/// 名字即GObject的名字
		/// </summary>
		public string Name
		{
			get
			{
				if (this.GObject == null)
				{
					return string.Empty;
				}
				return this.GObject.name;
			}
			set
			{
				if (this.GObject == null)
				{
					return;
				}
				this.GObject.name = value;
			}
		}

		public bool Visible
		{
			get
			{
				if (this.GObject == null)
				{
					return false;
				}
				return this.GObject.visible;
			}
			set
			{
				if (this.GObject == null)
				{
					return;
				}
				this.GObject.visible = value;
			}
		}

		public bool IsComponent
		{
			get
			{
				return this.GObject is GComponent;
			}
		}

		/// <summary>
		/// 加入子FUI; asChildGObject为true时它的GObject也成为本GObject的子对象(即显示在本界面上)
		/// </summary>
		public void Add(FUI ui, bool asChildGObject = true)
		{
			// Dictionary.Add throws on a duplicate name, so two children with the same GObject
			// name cannot both be added.
			this.children.Add(ui.Name, ui);

			if (this.IsComponent && asChildGObject)
			{
				this.GObject.asCom.AddChild(ui.GObject);
			}

			ui.Parent = this;
		}

		public FUI Get(string name)
		{
			if (this.children.TryGetValue(name, out FUI child))
			{
				return child;
			}
			return null;
		}

		public override void Dispose()
		{
			if (this.IsDisposed)
			{
				return;
			}

			string name = this.Name;
			FUI parent = this.GetParent<FUI>();

			base.Dispose();

			// 从父亲中删除自己
			if (parent != null && parent.Get(name) == this)
			{
				// The identity check keeps this from removing a different child that now holds the
				// same name.
				parent.children.Remove(name);
			}

			// 删除所有的孩子
			foreach (FUI ui in this.children.Values.ToArray())
			{
				// Iterates over a copy, because each child's Dispose removes that child from this
				// table.
				ui.Dispose();
			}
			this.children.Clear();

			// 删除自己的UI(池中的GObject由池管理)
			if (!this.isFromFGUIPool)
			{
				this.GObject?.Dispose();
			}

			this.GObject = null;
			// Reset so the FUI object starts out unpooled if it is used again.
			this.isFromFGUIPool = false;
		}
	}
}
