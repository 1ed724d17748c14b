/*
 * Wraps one HotFixPack FairyGUI component, which holds a single text child, in an ETHotfix FUI
 * object. CreateInstance, CreateInstanceAsync, Create and GetFormPool all end in
 * ComponentFactory.Create with a GObject. Awake binds that object, registers the wrapper with
 * GObjectHelper and looks up the text child. Dispose removes the registration and drops the
 * references.
 */
using FairyGUI;
using System.Threading.Tasks;
using UnityEngine;

namespace ETHotfix.HotFixPack
{
	public sealed class FUISkillTipCom: FUI
	{
		public const string UIPackageName = "HotFixPack";
		public const string UIResName = "SkillTipCom";

		public GComponent self;
		public GTextField SkillTipText;
		public const string URL = "ui://ogs080zvbmv3aw";
		private static GObject CreateGObject()
		{
			return UIPackage.CreateObject(UIPackageName, UIResName); 
		}

		private static void CreateGObjectAsync(UIPackage.CreateObjectCallback result) 
		{
			UIPackage.CreateObjectAsync(UIPackageName, UIResName, result); 
		}

		public static FUISkillTipCom CreateInstance()
		{
			return ComponentFactory.Create<FUISkillTipCom, GObject>(CreateGObject(), true); 
		}

		public static Task<FUISkillTipCom> CreateInstanceAsync()
		{ 
			var tcs = new TaskCompletionSource<FUISkillTipCom>();
			CreateGObjectAsync((go) =>
			{
				// The task completes only when the package callback runs, so code awaiting it
				// waits on the FairyGUI loader.
				tcs.SetResult(ComponentFactory.Create<FUISkillTipCom, GObject>(go, true)); 
			});
			return tcs.Task; 
		}

		/// <summary>
        /// 以脚本方式创建
        /// </summary>
		public static FUISkillTipCom Create(GObject go)
		{
			return ComponentFactory.Create<FUISkillTipCom, GObject>(go, true);
		}

		public static FUISkillTipCom GetFormPool(GObject go)
		{
			FUISkillTipCom fui = GObjectHelper.Get<FUISkillTipCom>(go);
			if (fui == null)
			{
				fui = Create(go);
			}
			// The flag is set on newly built wrappers as well as found ones, so every wrapper
			// returned here counts as pooled.
			fui.isFromFGUIPool = true;
			return fui;
		}

		public void Awake(FairyGUI.GObject go)
		{
			if (go == null)
			{
				return;
			}
			this.GObject = go;
			if(string.IsNullOrWhiteSpace(this.Name))
			{
				this.Name = this.Id.ToString();
			}
			this.self = (FairyGUI.GComponent)go;
			GObjectHelper.Add(this.self, this);
			FairyGUI.GComponent childrenComs = go.asCom;

			if(childrenComs != null)
			{
				this.SkillTipText = (FairyGUI.GTextField)childrenComs.GetChild("SkillTipText");
			}
		}

		/// <summary>
        /// UI子类重写此方法 清除UI 及节点上面的引用
        /// </summary>
		public override void Dispose()
		{
			if (this.IsDisposed)
			{
				return;
			}

			base.Dispose();
			GObjectHelper.Remove(this.self);
			this.self = null;
			this.SkillTipText = null;
		}
	}
}
