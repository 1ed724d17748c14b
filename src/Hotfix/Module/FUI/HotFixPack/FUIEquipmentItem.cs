/*
 * Wraps the HotFixPack "EquipmentItem" button with its "button" controller, image n0 and title
 * text field. FUIDataCom and FUIEquipmentCom create one of these for each Part child through
 * Create. The [ObjectSystem] hook hands the GObject to Awake, which registers the wrapper with
 * GObjectHelper. GetFormPool can then return the same wrapper for that child, and Dispose removes
 * the registration.
 */
using System.Collections.Generic;
using ETModel;

namespace ETHotfix.HotFixPack
{
    [ObjectSystem]
	public class FUIEquipmentItemAwakeSystem : AwakeSystem<FUIEquipmentItem, FairyGUI.GObject>
    {
        public override void Awake(FUIEquipmentItem self, FairyGUI.GObject go)
        {
            self.Awake(go);
        }
    }
	
	public sealed class FUIEquipmentItem : FUI
	{
		public const string UIPackageName = "HotFixPack";
		public const string UIResName = "EquipmentItem";
		
		public FairyGUI.GButton self;
		public FairyGUI.Controller button;
		public FairyGUI.GImage n0;
		public FairyGUI.GTextField title;
		public const string URL = "ui://ogs080zvdm9s5";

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
		public static FUIEquipmentItem CreateInstance()
		{
			return ComponentFactory.Create<FUIEquipmentItem, FairyGUI.GObject>(CreateGObject());
		}
		
		/// <summary>
		/// body不池化,每次都是从FGUI框架的缓存池里面取或new，删除时直接删除缓存中的
		/// </summary>
		public static System.Threading.Tasks.Task<FUIEquipmentItem> CreateInstanceAsync()
		{
			System.Threading.Tasks.TaskCompletionSource<FUIEquipmentItem> tcs = new System.Threading.Tasks.TaskCompletionSource<FUIEquipmentItem>();
			// The slot wrapper is created in FairyGUI's callback, so the task result exists only
			// after that callback runs.
			CreateGObjectAsync(go => { tcs.SetResult(ComponentFactory.Create<FUIEquipmentItem, FairyGUI.GObject>(go));});
			return tcs.Task;
		}
		
		/// <summary>
		/// body池化，需要自己将body放进池中管理
		/// </summary>
		public static FUIEquipmentItem Create(FairyGUI.GObject go)
		{
			return ComponentFactory.Create<FUIEquipmentItem, FairyGUI.GObject>(go);
		}

		public static FUIEquipmentItem GetFormPool(FairyGUI.GObject go)
		{
			// Returns the wrapper that Awake registered for this button, if there is one.
			FUIEquipmentItem ui = GObjectHelper.Get<FUIEquipmentItem>(go);
			if (ui == null)
			{
				ui = FUIEquipmentItem.Create(go);
			}
			// Set on both branches, including when an existing wrapper was found.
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
			
			// A direct cast, so a child that is not a GButton throws InvalidCastException here.
			self = (FairyGUI.GButton)go; // 挂载游戏全局GObject方便访问
			GObjectHelper.Add(self, this);
			
			FairyGUI.GComponent com = go.asCom;
			if (com != null)
			{
								// The controller and children are read only when go is a
								// component. A missing name leaves the field null.
								button = com.GetController("button");
				n0 = (FairyGUI.GImage)com.GetChild("n0");
				title = (FairyGUI.GTextField)com.GetChild("title");
							}
		}

		public override void Dispose()
		{
			if(this.IsDisposed)
			{
				return;
			}
			
			base.Dispose();

			// The parent panels dispose these slots, and this line drops the slot's own
			// GObjectHelper entry.
			GObjectHelper.Remove(self);
			self = null;
						button = null;
			n0 = null;
			title = null;
					}
	}
}
