/*
 * Binds a HotFixPack single-button resource to an FUI entity, keeping its button controller,
 * background image and title text as fields. The AwakeSystem receives the GObject that
 * ComponentFactory.Create was given and forwards it to Awake, so every factory method here funnels
 * into the same binding step. Dispose detaches the wrapper from the button and clears the fields.
 */
using System.Threading.Tasks;
using UnityEngine;
using FairyGUI;

//客户端自动生成-请勿手工修改
namespace ETHotfix.HotFixPack
{
	[ETModel.ObjectSystem]
	public class FUISingleBtnAwakeSystem : AwakeSystem<FUISingleBtn, FairyGUI.GObject>
	{
		public override void Awake(FUISingleBtn self, GObject go)
		{
			self.Awake(go);
		}
	}


	public sealed class FUISingleBtn : FUI
	{
		// 组件资源名
		public const string UIPackageName = "HotFixPack";
		public const string UIResName = "SingleBtn";

		
		public FairyGUI.GButton self;
		public FairyGUI.Controller button;
		public FairyGUI.GImage bg;
		public FairyGUI.GTextField title;
		public const string URL = "ui://ogs080zvdm9sd";

		private static GObject CreateGObject()
        {
			return UIPackage.CreateObject(UIPackageName, UIResName);
        }

		private static void CreateGObjectAsync(UIPackage.CreateObjectCallback result)
        {
			UIPackage.CreateObjectAsync(UIPackageName, UIResName, result);
        }

        public static FUISingleBtn CreateInstance()
        {
			return ComponentFactory.Create<FUISingleBtn, GObject>(CreateGObject());
		}

		public static async Task<FUISingleBtn> CreateInstanceAsync()
		{
			var tcs = new TaskCompletionSource<FUISingleBtn>();
			CreateGObjectAsync((go) =>
			{
				tcs.SetResult(ComponentFactory.Create<FUISingleBtn, GObject>(go));
			});
			return await tcs.Task;
		}

		public static FUISingleBtn Create(GObject go)
        {
			return ComponentFactory.Create<FUISingleBtn, GObject>(go);
        }

		public static FUISingleBtn GetFormPool(GObject go)
        {
            var fui = go.Get<FUISingleBtn>();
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

			// The direct cast throws if the object is not a GButton; go.Add then ties this wrapper
			// to it, and that association is what GetFormPool later finds through go.Get.
			this.self = (FairyGUI.GButton)go;
			go.Add(this.self, this);
			FairyGUI.GComponent com = go.asCom;
			if(com != null)
			{
				this.button = com.GetController("button");
				this.bg = (FairyGUI.GImage)com.GetChild("bg");
				this.title = (FairyGUI.GTextField)com.GetChild("title");
			}
		}
		
		public override void Dispose()
        {
			// After the first call self is null, so without this guard a second call would fail at
			// self.Remove.
			if (IsDisposed)
				return;

			base.Dispose();

			this.self.Remove();
			this.self = null;
			this.button = null;
			this.bg = null;
			this.title = null;
		}
	}
}
