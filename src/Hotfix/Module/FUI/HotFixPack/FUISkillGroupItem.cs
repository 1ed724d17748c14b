/*
 * Wraps the HotFixPack skill group item, a button with a button controller and a single image, in
 * an FUI entity. Creation goes through ComponentFactory.Create, whose argument reaches Awake via
 * the AwakeSystem; GetFormPool instead reuses a wrapper already attached to the given object.
 * Dispose runs base cleanup, detaches the wrapper and clears the references.
 */
using System.Threading.Tasks;
using UnityEngine;
using FairyGUI;

//客户端自动生成-请勿手工修改
namespace ETHotfix.HotFixPack
{
	[ETModel.ObjectSystem]
	public class FUISkillGroupItemAwakeSystem : AwakeSystem<FUISkillGroupItem, FairyGUI.GObject>
	{
		public override void Awake(FUISkillGroupItem self, GObject go)
		{
			self.Awake(go);
		}
	}


	public sealed class FUISkillGroupItem : FUI
	{
		// 组件资源名
		public const string UIPackageName = "HotFixPack";
		public const string UIResName = "SkillGroupItem";

		
		public FairyGUI.GButton self;
		public FairyGUI.Controller button;
		public FairyGUI.GImage n0;
		public const string URL = "ui://ogs080zvodr4bb";

		private static GObject CreateGObject()
        {
			return UIPackage.CreateObject(UIPackageName, UIResName);
        }

		private static void CreateGObjectAsync(UIPackage.CreateObjectCallback result)
        {
			UIPackage.CreateObjectAsync(UIPackageName, UIResName, result);
        }

        public static FUISkillGroupItem CreateInstance()
        {
			return ComponentFactory.Create<FUISkillGroupItem, GObject>(CreateGObject());
		}

		public static async Task<FUISkillGroupItem> CreateInstanceAsync()
		{
			var tcs = new TaskCompletionSource<FUISkillGroupItem>();
			CreateGObjectAsync((go) =>
			{
				tcs.SetResult(ComponentFactory.Create<FUISkillGroupItem, GObject>(go));
			});
			return await tcs.Task;
		}

		public static FUISkillGroupItem Create(GObject go)
        {
			return ComponentFactory.Create<FUISkillGroupItem, GObject>(go);
        }

		/// <summary>
		/// A second call on the same GObject returns the wrapper found by go.Get rather than
		/// creating a duplicate; both the reuse and the creation path set isFromFGUIPool.
		/// </summary>
		public static FUISkillGroupItem GetFormPool(GObject go)
        {
            var fui = go.Get<FUISkillGroupItem>();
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

			// Falls back to the entity Id as text, so an entity with Id 42 and a blank name
			// becomes "42".
			if (string.IsNullOrWhiteSpace(this.Name))
                this.Name = this.Id.ToString();

			this.self = (FairyGUI.GButton)go;
			go.Add(this.self, this);
			FairyGUI.GComponent com = go.asCom;
			if(com != null)
			{
				this.button = com.GetController("button");
				this.n0 = (FairyGUI.GImage)com.GetChild("n0");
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
		}
	}
}
