/*
 * Wraps the HotFixPack WudiFrameCom component, an image and a text field, in an ETHotfix FUI
 * object. The awake system passes the GObject to Awake. Awake keeps it, names the wrapper after
 * its Id when no name is set, registers it with GObjectHelper and fetches both children.
 * GetFormPool reuses that registration, and Dispose removes it and drops the child references.
 */
using FairyGUI;
using System.Threading.Tasks;
using UnityEngine;

namespace ETHotfix.HotFixPack
{
	[ETModel.ObjectSystemAttribute]
	public class FUIWudiFrameComAwakeSystem: AwakeSystem<FUIWudiFrameCom, FairyGUI.GObject>
	{
		public override void Awake(FUIWudiFrameCom self, FairyGUI.GObject go)
		{
			self.Awake(go);
        }
		
    }

	public sealed class FUIWudiFrameCom: FUI
	{
		public const string UIPackageName = "HotFixPack";
		public const string UIResName = "WudiFrameCom";

		public GComponent self;
		public GImage WuDiFrame;
		public GTextField n33;
		public const string URL = "ui://ogs080zv7ey6b4";
		private static GObject CreateGObject()
		{
			return UIPackage.CreateObject(UIPackageName, UIResName); 
		}

		private static void CreateGObjectAsync(UIPackage.CreateObjectCallback result) 
		{
			UIPackage.CreateObjectAsync(UIPackageName, UIResName, result); 
		}

		public static FUIWudiFrameCom CreateInstance()
		{
			return ComponentFactory.Create<FUIWudiFrameCom, GObject>(CreateGObject(), true); 
		}

		public static Task<FUIWudiFrameCom> CreateInstanceAsync()
		{ 
			var tcs = new TaskCompletionSource<FUIWudiFrameCom>();
			CreateGObjectAsync((go) =>
			{
				tcs.SetResult(ComponentFactory.Create<FUIWudiFrameCom, GObject>(go, true)); 
			});
			return tcs.Task; 
		}

		/// <summary>
        /// 以脚本方式创建
        /// </summary>
		public static FUIWudiFrameCom Create(GObject go)
		{
			return ComponentFactory.Create<FUIWudiFrameCom, GObject>(go, true);
		}

		public static FUIWudiFrameCom GetFormPool(GObject go)
		{
			// Any registered wrapper is returned as is; isFromFGUIPool is set on found and new
			// wrappers alike.
			FUIWudiFrameCom fui = GObjectHelper.Get<FUIWudiFrameCom>(go);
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
				// Casting a null result to GImage yields null, so a missing child leaves the field
				// null, while a child of another type throws.
				this.WuDiFrame = (FairyGUI.GImage)childrenComs.GetChild("WuDiFrame");
				this.n33 = (FairyGUI.GTextField)childrenComs.GetChild("n33");
			}
		}

		/// <summary>
        /// UI子类重写此方法 清除UI 及节点上面的引用
        /// </summary>
		public override void Dispose()
		{
			// Once the wrapper counts as disposed, this returns at once, so the GObjectHelper
			// entry is not removed a second time.
			if (this.IsDisposed)
			{
				return;
			}

			base.Dispose();
			GObjectHelper.Remove(this.self);
			this.self = null;
			this.WuDiFrame = null;
			this.n33 = null;
		}
	}
}
