/*
 * Wraps the HotFixPack skill selection item, holding its button controller, image and title text,
 * in an FUI entity that the skill selection screen builds for each of its five slots. Unlike the
 * button wrappers it casts the object only to GComponent, so any component resource can be bound.
 * Creation ends in ComponentFactory.Create and Awake; Dispose detaches the wrapper and clears its
 * fields.
 */
using System.Threading.Tasks;
using UnityEngine;
using FairyGUI;

//客户端自动生成-请勿手工修改
namespace ETHotfix.HotFixPack
{
	[ETModel.ObjectSystem]
	public class FUISkillSelectItemAwakeSystem : AwakeSystem<FUISkillSelectItem, FairyGUI.GObject>
	{
		public override void Awake(FUISkillSelectItem self, GObject go)
		{
			self.Awake(go);
		}
	}


	public sealed class FUISkillSelectItem : FUI
	{
		// 组件资源名
		public const string UIPackageName = "HotFixPack";
		public const string UIResName = "SkillSelectItem";

		
		public FairyGUI.GComponent self;
		public FairyGUI.Controller button;
		public FairyGUI.GImage n0;
		public FairyGUI.GTextField title;
		public const string URL = "ui://ogs080zvph5jau";

		private static GObject CreateGObject()
        {
			return UIPackage.CreateObject(UIPackageName, UIResName);
        }

		private static void CreateGObjectAsync(UIPackage.CreateObjectCallback result)
        {
			UIPackage.CreateObjectAsync(UIPackageName, UIResName, result);
        }

        public static FUISkillSelectItem CreateInstance()
        {
			return ComponentFactory.Create<FUISkillSelectItem, GObject>(CreateGObject());
		}

		public static async Task<FUISkillSelectItem> CreateInstanceAsync()
		{
			var tcs = new TaskCompletionSource<FUISkillSelectItem>();
			CreateGObjectAsync((go) =>
			{
				tcs.SetResult(ComponentFactory.Create<FUISkillSelectItem, GObject>(go));
			});
			return await tcs.Task;
		}

		public static FUISkillSelectItem Create(GObject go)
        {
			return ComponentFactory.Create<FUISkillSelectItem, GObject>(go);
        }

		/// <summary>
		/// Reuses the wrapper that go.Get returns for this object, otherwise creates one; either
		/// way the instance is flagged as coming from the pool.
		/// </summary>
		public static FUISkillSelectItem GetFormPool(GObject go)
        {
            var fui = go.Get<FUISkillSelectItem>();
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

			// Stores the view on the base FUI before the cast, so GObject is set even if a later
			// step throws.
			GObject = go;

			if (string.IsNullOrWhiteSpace(this.Name))
                this.Name = this.Id.ToString();

			// asCom on the next line yields the same object as a GComponent, so the child lookups
			// run on this component.
			this.self = (FairyGUI.GComponent)go;
			go.Add(this.self, this);
			FairyGUI.GComponent com = go.asCom;
			if(com != null)
			{
				this.button = com.GetController("button");
				this.n0 = (FairyGUI.GImage)com.GetChild("n0");
				this.title = (FairyGUI.GTextField)com.GetChild("title");
			}
		}
		
		public override void Dispose()
        {
			if (IsDisposed)
				return;

			base.Dispose();

			this.self.Remove();
			this.self = null;
			this.button = null;
			this.n0 = null;
			this.title = null;
		}
	}
}
