/*
 * Wraps the HotFixPack "DeadCom" component with typed references to two graphs and two text
 * fields, one of them LeftTime. ComponentFactory.Create passes the GObject through the
 * [ObjectSystem] hook to Awake. Awake stores the GObject, registers the wrapper with GObjectHelper
 * and looks up the children by name. GetFormPool reuses a registered wrapper, and Dispose
 * unregisters it and clears the references. No nested wrapper is created here, so nothing else
 * needs disposing.
 */
using System.Collections.Generic;
using ETModel;

namespace ETHotfix.HotFixPack
{
    [ObjectSystem]
	public class FUIDeadComAwakeSystem : AwakeSystem<FUIDeadCom, FairyGUI.GObject>
    {
        public override void Awake(FUIDeadCom self, FairyGUI.GObject go)
        {
            self.Awake(go);
        }
    }
	
	public sealed class FUIDeadCom : FUI
	{
		public const string UIPackageName = "HotFixPack";
		public const string UIResName = "DeadCom";
		
		public FairyGUI.GComponent self;
		public FairyGUI.GGraph n53;
		public FairyGUI.GGraph n54;
		public FairyGUI.GTextField n55;
		public FairyGUI.GTextField LeftTime;
		public const string URL = "ui://ogs080zvmut4b0";

		private static FairyGUI.GObject CreateGObject()
		{
			return FairyGUI.UIPackage.CreateObject(UIPackageName, UIResName);
		}

		private static void CreateGObjectAsync(FairyGUI.UIPackage.CreateObjectCallback result)
		{
			 FairyGUI.UIPackage.CreateObjectAsync(UIPackageName, UIResName, result);
		}

		/// <summary>
		/// body不池化,每次都是从FGUI框架的缓存池里面取或new，删除时直接删除缓存中的
		/// </summary>
		public static FUIDeadCom CreateInstance()
		{
			return ComponentFactory.Create<FUIDeadCom, FairyGUI.GObject>(CreateGObject());
		}
		
		/// <summary>
		/// body不池化,每次都是从FGUI框架的缓存池里面取或new，删除时直接删除缓存中的
		/// </summary>
		public static System.Threading.Tasks.Task<FUIDeadCom> CreateInstanceAsync()
		{
			System.Threading.Tasks.TaskCompletionSource<FUIDeadCom> tcs = new System.Threading.Tasks.TaskCompletionSource<FUIDeadCom>();
			// The result is set from FairyGUI's callback, so callers must await the task before
			// touching the wrapper.
			CreateGObjectAsync(go => { tcs.SetResult(ComponentFactory.Create<FUIDeadCom, FairyGUI.GObject>(go));});
			return tcs.Task;
		}
		
		/// <summary>
		/// body池化，需要自己将body放进池中管理
		/// </summary>
		public static FUIDeadCom Create(FairyGUI.GObject go)
		{
			return ComponentFactory.Create<FUIDeadCom, FairyGUI.GObject>(go);
		}

		public static FUIDeadCom GetFormPool(FairyGUI.GObject go)
		{
			// Returns the wrapper Awake registered for this GObject, if there is one.
			FUIDeadCom ui = GObjectHelper.Get<FUIDeadCom>(go);
			if (ui == null)
			{
				ui = FUIDeadCom.Create(go);
			}
			ui.isFromFGUIPool = true;
			return ui;
		}
		
		public void Awake(FairyGUI.GObject go)
		{
			if(go == null)
			{
				return;
			}
			
			GObject = go;
			// An existing non-blank name survives; otherwise the Id's string form becomes the
			// name.
			if(string.IsNullOrWhiteSpace(this.Name))
			{
				this.Name = this.Id.ToString(); // Awake中的GObject是这个特别创建出来的FUI对象上挂载的，而不是游戏全局对象，因此这些名字都叫self
			}
			
			self = (FairyGUI.GComponent)go; // 挂载游戏全局GObject方便访问
			GObjectHelper.Add(self, this);
			
			FairyGUI.GComponent com = go.asCom;
			if (com != null)
			{
								// Every child here is a plain FairyGUI object, so Dispose only
								// needs to null these references.
								n53 = (FairyGUI.GGraph)com.GetChild("n53");
				n54 = (FairyGUI.GGraph)com.GetChild("n54");
				n55 = (FairyGUI.GTextField)com.GetChild("n55");
				LeftTime = (FairyGUI.GTextField)com.GetChild("LeftTime");
							}
		}

		public override void Dispose()
		{
			if(this.IsDisposed)
			{
				return;
			}
			
			base.Dispose();

			// The registration is removed before the references are cleared, while self still
			// points at the registered GObject.
			GObjectHelper.Remove(self);
			self = null;
						n53 = null;
			n54 = null;
			n55 = null;
			LeftTime = null;
					}
	}
}
