/*
 * Binds the HotFixPack "ConfigCom" component to an ECS wrapper that holds its graphs and three
 * nested single-button wrappers. An [ObjectSystem] awake hook forwards the GObject given to
 * ComponentFactory.Create into Awake. Awake casts it, registers the wrapper with GObjectHelper and
 * resolves the children by name. GetFormPool reads that registration to reuse the wrapper for a
 * GObject it has already seen, and Dispose undoes the registration and disposes the nested
 * buttons.
 */
using System.Collections.Generic;
using ETModel;

namespace ETHotfix.HotFixPack
{
    [ObjectSystem]
	public class FUIConfigComAwakeSystem : AwakeSystem<FUIConfigCom, FairyGUI.GObject>
    {
        /// <summary>
        /// The setup lives in the component; this hook only relays the awake argument.
        /// </summary>
        public override void Awake(FUIConfigCom self, FairyGUI.GObject go)
        {
            self.Awake(go);
        }
    }
	
	public sealed class FUIConfigCom : FUI
	{
		public const string UIPackageName = "HotFixPack";
		public const string UIResName = "ConfigCom";
		
		public FairyGUI.GComponent self;
		public FairyGUI.GGraph n53;
		public FUISingleBtn ContinueBtn;
		public FUISingleBtn OverTurnBtn;
		public FUISingleBtn SaveGameDataBtn;
		public FairyGUI.GGraph SaveErrorTipPos;
		public const string URL = "ui://ogs080zvbmv3ay";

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
		public static FUIConfigCom CreateInstance()
		{
			return ComponentFactory.Create<FUIConfigCom, FairyGUI.GObject>(CreateGObject());
		}
		
		/// <summary>
		/// body不池化,每次都是从FGUI框架的缓存池里面取或new，删除时直接删除缓存中的
		/// </summary>
		public static System.Threading.Tasks.Task<FUIConfigCom> CreateInstanceAsync()
		{
			System.Threading.Tasks.TaskCompletionSource<FUIConfigCom> tcs = new System.Threading.Tasks.TaskCompletionSource<FUIConfigCom>();
			// The wrapper is created inside the FairyGUI callback, so awaiting the task waits for
			// the asynchronous object creation to finish.
			CreateGObjectAsync(go => { tcs.SetResult(ComponentFactory.Create<FUIConfigCom, FairyGUI.GObject>(go));});
			return tcs.Task;
		}
		
		/// <summary>
		/// body池化，需要自己将body放进池中管理
		/// </summary>
		public static FUIConfigCom Create(FairyGUI.GObject go)
		{
			return ComponentFactory.Create<FUIConfigCom, FairyGUI.GObject>(go);
		}

		public static FUIConfigCom GetFormPool(FairyGUI.GObject go)
		{
			// A GObject registered by an earlier Awake maps back to its wrapper here, so no second
			// component is created for it.
			FUIConfigCom ui = GObjectHelper.Get<FUIConfigCom>(go);
			if (ui == null)
			{
				ui = FUIConfigCom.Create(go);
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
			if(string.IsNullOrWhiteSpace(this.Name))
			{
				this.Name = this.Id.ToString(); // Awake中的GObject是这个特别创建出来的FUI对象上挂载的，而不是游戏全局对象，因此这些名字都叫self
			}
			
			// Throws InvalidCastException if go is not a GComponent; nothing has been registered
			// by that point.
			self = (FairyGUI.GComponent)go; // 挂载游戏全局GObject方便访问
			GObjectHelper.Add(self, this);
			
			FairyGUI.GComponent com = go.asCom;
			if (com != null)
			{
								n53 = (FairyGUI.GGraph)com.GetChild("n53");
				// Each button gets its own wrapper, which Dispose must release. The three are
				// created in this order and disposed in the same order.
				ContinueBtn = FUISingleBtn.Create(com.GetChild("ContinueBtn"));
				OverTurnBtn = FUISingleBtn.Create(com.GetChild("OverTurnBtn"));
				SaveGameDataBtn = FUISingleBtn.Create(com.GetChild("SaveGameDataBtn"));
				SaveErrorTipPos = (FairyGUI.GGraph)com.GetChild("SaveErrorTipPos");
							}
		}

		public override void Dispose()
		{
			if(this.IsDisposed)
			{
				return;
			}
			
			base.Dispose();

			// Unregistering keeps GetFormPool from handing out this wrapper once it is disposed.
			GObjectHelper.Remove(self);
			self = null;
						n53 = null;
			ContinueBtn.Dispose();
			ContinueBtn = null;
			OverTurnBtn.Dispose();
			OverTurnBtn = null;
			SaveGameDataBtn.Dispose();
			SaveGameDataBtn = null;
			SaveErrorTipPos = null;
					}
	}
}
