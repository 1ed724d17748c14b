/*
 * Wraps the HotFixPack skill experience progress bar in an FUI entity, holding the bar as a
 * GProgressBar plus its background graph, fill graph and title text. It can be created directly
 * through CreateInstance or CreateInstanceAsync, or from an existing child object via Create,
 * which is how the skill panel builds its ExpBar. Dispose detaches the wrapper and clears the
 * fields.
 */
using System.Threading.Tasks;
using UnityEngine;
using FairyGUI;

//客户端自动生成-请勿手工修改
namespace ETHotfix.HotFixPack
{
	[ETModel.ObjectSystem]
	public class FUISkillExpPgBarAwakeSystem : AwakeSystem<FUISkillExpPgBar, FairyGUI.GObject>
	{
		public override void Awake(FUISkillExpPgBar self, GObject go)
		{
			self.Awake(go);
		}
	}


	public sealed class FUISkillExpPgBar : FUI
	{
		// 组件资源名
		public const string UIPackageName = "HotFixPack";
		public const string UIResName = "SkillExpPgBar";

		
		public FairyGUI.GProgressBar self;
		public FairyGUI.GGraph n0;
		public FairyGUI.GGraph bar;
		public FairyGUI.GTextField title;
		public const string URL = "ui://ogs080zv12g6ar";

		private static GObject CreateGObject()
        {
			return UIPackage.CreateObject(UIPackageName, UIResName);
        }

		private static void CreateGObjectAsync(UIPackage.CreateObjectCallback result)
        {
			UIPackage.CreateObjectAsync(UIPackageName, UIResName, result);
        }

        public static FUISkillExpPgBar CreateInstance()
        {
			return ComponentFactory.Create<FUISkillExpPgBar, GObject>(CreateGObject());
		}

		/// <summary>
		/// The callback hands the created object to ComponentFactory.Create and completes the task
		/// with the result; the await returns only once FairyGUI invokes that callback.
		/// </summary>
		public static async Task<FUISkillExpPgBar> CreateInstanceAsync()
		{
			var tcs = new TaskCompletionSource<FUISkillExpPgBar>();
			CreateGObjectAsync((go) =>
			{
				tcs.SetResult(ComponentFactory.Create<FUISkillExpPgBar, GObject>(go));
			});
			return await tcs.Task;
		}

		public static FUISkillExpPgBar Create(GObject go)
        {
			return ComponentFactory.Create<FUISkillExpPgBar, GObject>(go);
        }

		public static FUISkillExpPgBar GetFormPool(GObject go)
        {
            var fui = go.Get<FUISkillExpPgBar>();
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

			// The view is stored on the base FUI before the cast below, so GObject is set even if
			// that cast throws.
			GObject = go;

			if (string.IsNullOrWhiteSpace(this.Name))
                this.Name = this.Id.ToString();

			// Throws if the object is not a progress bar; the children are looked up only when
			// asCom yields a component.
			this.self = (FairyGUI.GProgressBar)go;
			go.Add(this.self, this);
			FairyGUI.GComponent com = go.asCom;
			if(com != null)
			{
				this.n0 = (FairyGUI.GGraph)com.GetChild("n0");
				this.bar = (FairyGUI.GGraph)com.GetChild("bar");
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
			this.n0 = null;
			this.bar = null;
			this.title = null;
		}
	}
}
