/*
 * Wraps the HotFixPack "DataCom" panel: its text fields, its skill list, five equipment slots, a
 * close button and the GameOverShake transition. The [ObjectSystem] hook relays the GObject from
 * ComponentFactory.Create to Awake. Awake registers this wrapper in GObjectHelper and builds an
 * FUIEquipmentItem wrapper for each Part child and a single-button wrapper for CloseBtn. Those
 * nested wrappers are owned here, so Dispose releases each one after removing this wrapper's own
 * registration.
 */
using System.Collections.Generic;
using ETModel;

namespace ETHotfix.HotFixPack
{
    [ObjectSystem]
	public class FUIDataComAwakeSystem : AwakeSystem<FUIDataCom, FairyGUI.GObject>
    {
        public override void Awake(FUIDataCom self, FairyGUI.GObject go)
        {
            self.Awake(go);
        }
    }
	
	public sealed class FUIDataCom : FUI
	{
		public const string UIPackageName = "HotFixPack";
		public const string UIResName = "DataCom";
		
		public FairyGUI.GComponent self;
		public FairyGUI.GGraph n112;
		public FairyGUI.GTextField GameOverTip;
		public FairyGUI.GTextField PropertyInfo;
		public FairyGUI.GList SkillList;
		public FairyGUI.GTextField GameTime;
		public FUIEquipmentItem Part1;
		public FUIEquipmentItem Part2;
		public FUIEquipmentItem Part3;
		public FUIEquipmentItem Part4;
		public FUIEquipmentItem Part5;
		public FUISingleBtn CloseBtn;
		public FairyGUI.Transition GameOverShake;
		public const string URL = "ui://ogs080zvczixb6";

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
		public static FUIDataCom CreateInstance()
		{
			return ComponentFactory.Create<FUIDataCom, FairyGUI.GObject>(CreateGObject());
		}
		
		/// <summary>
		/// body不池化,每次都是从FGUI框架的缓存池里面取或new，删除时直接删除缓存中的
		/// </summary>
		public static System.Threading.Tasks.Task<FUIDataCom> CreateInstanceAsync()
		{
			System.Threading.Tasks.TaskCompletionSource<FUIDataCom> tcs = new System.Threading.Tasks.TaskCompletionSource<FUIDataCom>();
			// The task stays pending until FairyGUI calls back with the created object.
			CreateGObjectAsync(go => { tcs.SetResult(ComponentFactory.Create<FUIDataCom, FairyGUI.GObject>(go));});
			return tcs.Task;
		}
		
		/// <summary>
		/// body池化，需要自己将body放进池中管理
		/// </summary>
		public static FUIDataCom Create(FairyGUI.GObject go)
		{
			return ComponentFactory.Create<FUIDataCom, FairyGUI.GObject>(go);
		}

		public static FUIDataCom GetFormPool(FairyGUI.GObject go)
		{
			// Lookup comes before creation, so a panel GObject already wrapped keeps its existing
			// wrapper and nested slots.
			FUIDataCom ui = GObjectHelper.Get<FUIDataCom>(go);
			if (ui == null)
			{
				ui = FUIDataCom.Create(go);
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
			
			// A direct cast, so a GObject that is not a GComponent throws here before
			// registration.
			self = (FairyGUI.GComponent)go; // 挂载游戏全局GObject方便访问
			GObjectHelper.Add(self, this);
			
			FairyGUI.GComponent com = go.asCom;
			if (com != null)
			{
								n112 = (FairyGUI.GGraph)com.GetChild("n112");
				GameOverTip = (FairyGUI.GTextField)com.GetChild("GameOverTip");
				PropertyInfo = (FairyGUI.GTextField)com.GetChild("PropertyInfo");
				SkillList = (FairyGUI.GList)com.GetChild("SkillList");
				GameTime = (FairyGUI.GTextField)com.GetChild("GameTime");
				// Each FUIEquipmentItem.Create runs that class's Awake on the child, which also
				// registers the child in GObjectHelper. A later GetFormPool on a Part child
				// therefore finds this same slot wrapper.
				Part1 = FUIEquipmentItem.Create(com.GetChild("Part1"));
				Part2 = FUIEquipmentItem.Create(com.GetChild("Part2"));
				Part3 = FUIEquipmentItem.Create(com.GetChild("Part3"));
				Part4 = FUIEquipmentItem.Create(com.GetChild("Part4"));
				Part5 = FUIEquipmentItem.Create(com.GetChild("Part5"));
				CloseBtn = FUISingleBtn.Create(com.GetChild("CloseBtn"));
				// Transitions are looked up with GetTransition, not GetChild, and the result is
				// null if the name is absent.
				GameOverShake = com.GetTransition("GameOverShake");
							}
		}

		public override void Dispose()
		{
			if(this.IsDisposed)
			{
				return;
			}
			
			base.Dispose();

			GObjectHelper.Remove(self);
			self = null;
						n112 = null;
			GameOverTip = null;
			PropertyInfo = null;
			SkillList = null;
			GameTime = null;
			// Disposing a slot also removes that slot's own GObjectHelper entry, through
			// FUIEquipmentItem.Dispose.
			Part1.Dispose();
			Part1 = null;
			Part2.Dispose();
			Part2 = null;
			Part3.Dispose();
			Part3 = null;
			Part4.Dispose();
			Part4 = null;
			Part5.Dispose();
			Part5 = null;
			CloseBtn.Dispose();
			CloseBtn = null;
			// Only the reference is cleared; the transition came from the component's own
			// transitions, not from a wrapper made here.
			GameOverShake = null;
					}
	}
}
