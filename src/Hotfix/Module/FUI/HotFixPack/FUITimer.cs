/*
 * Wraps the HotFixPack Timer item, a FairyGUI progress bar, in an ETHotfix FUI object. The awake
 * system passes the GObject to Awake. Awake keeps it both as the base GObject and cast as the
 * progress bar, registers the wrapper with GObjectHelper, and fetches the n0, bar and title
 * children. Dispose removes the registration and clears those fields.
 */
using FairyGUI;
using System.Threading.Tasks;
using UnityEngine;

namespace ETHotfix.HotFixPack
{
	[ETModel.ObjectSystemAttribute]
	public class FUITimerAwakeSystem: AwakeSystem<FUITimer, FairyGUI.GObject>
	{
		public override void Awake(FUITimer self, FairyGUI.GObject go)
		{
			self.Awake(go);
        }
		
    }

	public sealed class FUITimer: FUI
	{
		public const string UIPackageName = "HotFixPack";
		public const string UIResName = "Timer";

		public GProgressBar self;
		public GGraph n0;
		public GGraph bar;
		public GTextField title;
		/// <summary>
		/// This is the FairyGUI item URL for this resource; CreateGObject loads by package and
		/// resource name instead.
		/// </summary>
		public const string URL = "ui://ogs080zvqt7lba";
		private static GObject CreateGObject()
		{
			return UIPackage.CreateObject(UIPackageName, UIResName); 
		}

		private static void CreateGObjectAsync(UIPackage.CreateObjectCallback result) 
		{
			UIPackage.CreateObjectAsync(UIPackageName, UIResName, result); 
		}

		public static FUITimer CreateInstance()
		{
			return ComponentFactory.Create<FUITimer, GObject>(CreateGObject(), true); 
		}

		public static Task<FUITimer> CreateInstanceAsync()
		{ 
			var tcs = new TaskCompletionSource<FUITimer>();
			CreateGObjectAsync((go) =>
			{
				tcs.SetResult(ComponentFactory.Create<FUITimer, GObject>(go, true)); 
			});
			return tcs.Task; 
		}

		/// <summary>
        /// 以脚本方式创建
        /// </summary>
		public static FUITimer Create(GObject go)
		{
			return ComponentFactory.Create<FUITimer, GObject>(go, true);
		}

		public static FUITimer GetFormPool(GObject go)
		{
			FUITimer fui = GObjectHelper.Get<FUITimer>(go);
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
			// A GObject that is not a progress bar makes this cast throw before the wrapper is
			// registered.
			this.self = (FairyGUI.GProgressBar)go;
			GObjectHelper.Add(this.self, this);
			FairyGUI.GComponent childrenComs = go.asCom;

			if(childrenComs != null)
			{
				this.n0 = (FairyGUI.GGraph)childrenComs.GetChild("n0");
				// GProgressBar itself drives the children named bar and title as its value
				// changes; these fields only reference them.
				this.bar = (FairyGUI.GGraph)childrenComs.GetChild("bar");
				this.title = (FairyGUI.GTextField)childrenComs.GetChild("title");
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
			this.n0 = null;
			this.bar = null;
			this.title = null;
		}
	}
}
