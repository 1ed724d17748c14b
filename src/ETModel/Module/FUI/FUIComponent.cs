/*
 * Keeps a root FUI over FairyGUI's GRoot; Add and Get forward to it. Disposal disposes every FUI
 * added beneath the root, while the root's pooled flag makes GRoot survive.
 */
using ETModel;
using FairyGUI;

namespace ETHotfix
{
	[ObjectSystem]
	public class FUIComponentAwakeSystem : AwakeSystem<FUIComponent>
	{
		public override void Awake(FUIComponent self)
		{
			self.Awake();
		}
	}

	/// <summary>
	/// 管理屏幕上的界面: Root是GRoot(屏幕), 加入的FUI显示在屏幕上, 以名字存取
	/// </summary>
	public class FUIComponent : Component
	{
		public FUI Root;

		public void Awake()
		{
			this.Root = ComponentFactory.Create<FUI, GObject>(GRoot.inst);
			// GRoot是屏幕本身, 不随本组件释放
			this.Root.isFromFGUIPool = true;
		}

		public void Add(FUI ui, bool asChildGObject = true)
		{
			this.Root.Add(ui, asChildGObject);
		}

		public FUI Get(string name)
		{
			return this.Root.Get(name);
		}

		public override void Dispose()
		{
			if (this.IsDisposed)
			{
				return;
			}

			base.Dispose();

			this.Root.Dispose();
			this.Root = null;
		}
	}
}
