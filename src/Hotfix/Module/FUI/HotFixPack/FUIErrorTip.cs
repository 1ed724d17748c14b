/*
 * Wraps the HotFixPack "ErrorTip" component and exposes its text field as TipText. The
 * [ObjectSystem] hook forwards the GObject given to ComponentFactory.Create into Awake. Awake
 * registers the wrapper in GObjectHelper, where GetFormPool finds it again for the same GObject,
 * and Dispose removes the registration and clears the reference.
 */
using System.Collections.Generic;
using ETModel;

namespace ETHotfix.HotFixPack
{
    [ObjectSystem]
	public class FUIErrorTipAwakeSystem : AwakeSystem<FUIErrorTip, FairyGUI.GObject>
    {
        public override void Awake(FUIErrorTip self, FairyGUI.GObject go)
        {
            self.Awake(go);
        }
    }
	
	public sealed class FUIErrorTip : FUI
	{
		public const string UIPackageName = "HotFixPack";
		public const string UIResName = "ErrorTip";
		
		public FairyGUI.GComponent self;
		public FairyGUI.GTextField TipText;
		public const string URL = "ui://ogs080zvgbrfaz";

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
		public static FUIErrorTip CreateInstance()
		{
			return ComponentFactory.Create<FUIErrorTip, FairyGUI.GObject>(CreateGObject());
		}
		
		/// <summary>
		/// body不池化,每次都是从FGUI框架的缓存池里面取或new，删除时直接删除缓存中的
		/// </summary>
		public static System.Threading.Tasks.Task<FUIErrorTip> CreateInstanceAsync()
		{
			System.Threading.Tasks.TaskCompletionSource<FUIErrorTip> tcs = new System.Threading.Tasks.TaskCompletionSource<FUIErrorTip>();
			// The wrapper is built in the callback, so the task completes only when FairyGUI
			// reports the created object.
			CreateGObjectAsync(go => { tcs.SetResult(ComponentFactory.Create<FUIErrorTip, FairyGUI.GObject>(go));});
			return tcs.Task;
		}
		
		/// <summary>
		/// body池化，需要自己将body放进池中管理
		/// </summary>
		public static FUIErrorTip Create(FairyGUI.GObject go)
		{
			return ComponentFactory.Create<FUIErrorTip, FairyGUI.GObject>(go);
		}

		public static FUIErrorTip GetFormPool(FairyGUI.GObject go)
		{
			// A GObject that was already awoken maps back to its existing wrapper.
			FUIErrorTip ui = GObjectHelper.Get<FUIErrorTip>(go);
			if (ui == null)
			{
				ui = FUIErrorTip.Create(go);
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
			// A blank or null name is replaced by the Id's string form; a name set beforehand is
			// kept.
			if(string.IsNullOrWhiteSpace(this.Name))
			{
				this.Name = this.Id.ToString(); // Awake中的GObject是这个特别创建出来的FUI对象上挂载的，而不是游戏全局对象，因此这些名字都叫self
			}
			
			// Throws InvalidCastException when go is not a GComponent, before registration.
			self = (FairyGUI.GComponent)go; // 挂载游戏全局GObject方便访问
			GObjectHelper.Add(self, this);
			
			FairyGUI.GComponent com = go.asCom;
			if (com != null)
			{
								// GetChild returns null for a missing name, so TipText can end up
								// null.
								TipText = (FairyGUI.GTextField)com.GetChild("TipText");
							}
		}

		public override void Dispose()
		{
			if(this.IsDisposed)
			{
				return;
			}
			
			base.Dispose();

			// Unregistering keeps GetFormPool from returning this disposed wrapper.
			GObjectHelper.Remove(self);
			self = null;
						TipText = null;
					}
	}
}
