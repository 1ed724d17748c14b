/*
 * Wraps the HotFixPack skill resource item, a button with a button controller, three graphs and a
 * title text, in an FUI entity. Its members mirror the other HotFixPack wrappers: factory methods
 * that end in ComponentFactory.Create, an AwakeSystem that forwards the GObject, an Awake that
 * binds the fields, and a Dispose that releases them.
 */
using System.Threading.Tasks;
using UnityEngine;
using FairyGUI;

//客户端自动生成-请勿手工修改
namespace ETHotfix.HotFixPack
{
	[ETModel.ObjectSystem]
	public class FUISkillResItemAwakeSystem : AwakeSystem<FUISkillResItem, FairyGUI.GObject>
	{
		public override void Awake(FUISkillResItem self, GObject go)
		{
			self.Awake(go);
		}
	}


	public sealed class FUISkillResItem : FUI
	{
		// 组件资源名
		public const string UIPackageName = "HotFixPack";
		public const string UIResName = "SkillResItem";

		
		public FairyGUI.GButton self;
		public FairyGUI.Controller button;
		public FairyGUI.GGraph n0;
		public FairyGUI.GGraph n1;
		public FairyGUI.GGraph n2;
		public FairyGUI.GTextField title;
		/// <summary>
		/// FairyGUI item URL of this resource; the methods here create the object by package and
		/// resource name instead.
		/// </summary>
		public const string URL = "ui://ogs080zvetckk";

		private static GObject CreateGObject()
        {
			return UIPackage.CreateObject(UIPackageName, UIResName);
        }

		private static void CreateGObjectAsync(UIPackage.CreateObjectCallback result)
        {
			UIPackage.CreateObjectAsync(UIPackageName, UIResName, result);
        }

        public static FUISkillResItem CreateInstance()
        {
			return ComponentFactory.Create<FUISkillResItem, GObject>(CreateGObject());
		}

		/// <summary>
		/// Uses FairyGUI's asynchronous creation; the TaskCompletionSource turns its callback into
		/// an awaitable task whose result is the entity built from the delivered object.
		/// </summary>
		public static async Task<FUISkillResItem> CreateInstanceAsync()
		{
			var tcs = new TaskCompletionSource<FUISkillResItem>();
			CreateGObjectAsync((go) =>
			{
				tcs.SetResult(ComponentFactory.Create<FUISkillResItem, GObject>(go));
			});
			return await tcs.Task;
		}

		public static FUISkillResItem Create(GObject go)
        {
			return ComponentFactory.Create<FUISkillResItem, GObject>(go);
        }

		public static FUISkillResItem GetFormPool(GObject go)
        {
            var fui = go.Get<FUISkillResItem>();
			if (fui == null)
			{
				fui = Create(go);
			}
			fui.isFromFGUIPool = true;

			return fui;
        }

		public void Awake(FairyGUI.GObject go)
        {
			if (go == null)
				return;

			GObject = go;

			if (string.IsNullOrWhiteSpace(this.Name))
                this.Name = this.Id.ToString();

			// The wrapper is registered on the object itself, so go.Get in GetFormPool can find
			// this same instance later.
			this.self = (FairyGUI.GButton)go;
			go.Add(this.self, this);
			FairyGUI.GComponent com = go.asCom;
			if(com != null)
			{
				this.button = com.GetController("button");
				this.n0 = (FairyGUI.GGraph)com.GetChild("n0");
				this.n1 = (FairyGUI.GGraph)com.GetChild("n1");
				this.n2 = (FairyGUI.GGraph)com.GetChild("n2");
				this.title = (FairyGUI.GTextField)com.GetChild("title");
			}
		}
		
		/// <summary>
		/// The early return covers repeated calls: after the first one self is null and the Remove
		/// call would throw.
		/// </summary>
		public override void Dispose()
        {
			if (IsDisposed)
				return;

			base.Dispose();

			this.self.Remove();
			this.self = null;
			this.button = null;
			this.n0 = null;
			this.n1 = null;
			this.n2 = null;
			this.title = null;
		}
	}
}
