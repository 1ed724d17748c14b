/*
 * Wraps the HotFixPack "EquipmentCom" component: two controllers, five equipment slots, the
 * descriptive and cost text fields, three single-button wrappers and several graphs. The
 * [ObjectSystem] hook forwards the GObject from ComponentFactory.Create to Awake. Awake registers
 * the wrapper with GObjectHelper and then resolves each element by name. The slots are
 * FUIEquipmentItem wrappers and the Left, Right and LevelUp buttons are FUISingleBtn wrappers, all
 * created in Awake and disposed in Dispose. GetFormPool reuses a wrapper already registered for a
 * GObject, so its nested wrappers are not built twice.
 */
using System.Collections.Generic;
using ETModel;

namespace ETHotfix.HotFixPack
{
    [ObjectSystem]
	public class FUIEquipmentComAwakeSystem : AwakeSystem<FUIEquipmentCom, FairyGUI.GObject>
    {
        public override void Awake(FUIEquipmentCom self, FairyGUI.GObject go)
        {
            self.Awake(go);
        }
    }
	
	public sealed class FUIEquipmentCom : FUI
	{
		public const string UIPackageName = "HotFixPack";
		public const string UIResName = "EquipmentCom";
		
		public FairyGUI.GComponent self;
		public FairyGUI.Controller EquipCtrl;
		public FairyGUI.Controller listctrl;
		public FairyGUI.GGraph n10;
		public FUIEquipmentItem Part1;
		public FUIEquipmentItem Part2;
		public FUIEquipmentItem Part3;
		public FUIEquipmentItem Part4;
		public FUIEquipmentItem Part5;
		public FairyGUI.GGraph n54;
		public FairyGUI.GTextField curEquipName;
		public FairyGUI.GGraph n52;
		public FairyGUI.GTextField CurDesc;
		public FairyGUI.GGraph n53;
		public FairyGUI.GTextField LevelUpDesc;
		public FairyGUI.GGraph n55;
		public FairyGUI.GTextField targetEquipName;
		public FUISingleBtn LeftBtn;
		public FUISingleBtn RightBtn;
		public FairyGUI.GGraph n58;
		public FairyGUI.GGraph n57;
		public FairyGUI.GTextField GoldText;
		public FairyGUI.GTextField MaterialText;
		public FUISingleBtn LevelUpBtn;
		public FairyGUI.GGraph ErrorTipPos;
		public const string URL = "ui://ogs080zvdm9s4";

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
		public static FUIEquipmentCom CreateInstance()
		{
			return ComponentFactory.Create<FUIEquipmentCom, FairyGUI.GObject>(CreateGObject());
		}
		
		/// <summary>
		/// body不池化,每次都是从FGUI框架的缓存池里面取或new，删除时直接删除缓存中的
		/// </summary>
		public static System.Threading.Tasks.Task<FUIEquipmentCom> CreateInstanceAsync()
		{
			System.Threading.Tasks.TaskCompletionSource<FUIEquipmentCom> tcs = new System.Threading.Tasks.TaskCompletionSource<FUIEquipmentCom>();
			// The component is built and awoken inside the FairyGUI callback, so the returned task
			// finishes only after asynchronous creation completes.
			CreateGObjectAsync(go => { tcs.SetResult(ComponentFactory.Create<FUIEquipmentCom, FairyGUI.GObject>(go));});
			return tcs.Task;
		}
		
		/// <summary>
		/// body池化，需要自己将body放进池中管理
		/// </summary>
		public static FUIEquipmentCom Create(FairyGUI.GObject go)
		{
			return ComponentFactory.Create<FUIEquipmentCom, FairyGUI.GObject>(go);
		}

		public static FUIEquipmentCom GetFormPool(FairyGUI.GObject go)
		{
			// Looks up the registration made by an earlier Awake for this GObject.
			FUIEquipmentCom ui = GObjectHelper.Get<FUIEquipmentCom>(go);
			if (ui == null)
			{
				ui = FUIEquipmentCom.Create(go);
			}
			// Flagged even when the wrapper was just created on the line above.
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
			
			// If go is not a GComponent, this cast throws before any registration or child lookup
			// happens.
			self = (FairyGUI.GComponent)go; // 挂载游戏全局GObject方便访问
			GObjectHelper.Add(self, this);
			
			FairyGUI.GComponent com = go.asCom;
			// Controllers and children are resolved only for a component. A name missing from the
			// layout gives null for that field rather than an error.
			if (com != null)
			{
								// Controllers come from GetController, a separate lookup from
								// GetChild, so a controller and a child may share a name without
								// clashing.
								EquipCtrl = com.GetController("EquipCtrl");
				listctrl = com.GetController("listctrl");
				n10 = (FairyGUI.GGraph)com.GetChild("n10");
				// Each slot's Create awakens an FUIEquipmentItem, which registers that child
				// GObject in GObjectHelper as well.
				Part1 = FUIEquipmentItem.Create(com.GetChild("Part1"));
				Part2 = FUIEquipmentItem.Create(com.GetChild("Part2"));
				Part3 = FUIEquipmentItem.Create(com.GetChild("Part3"));
				Part4 = FUIEquipmentItem.Create(com.GetChild("Part4"));
				Part5 = FUIEquipmentItem.Create(com.GetChild("Part5"));
				n54 = (FairyGUI.GGraph)com.GetChild("n54");
				curEquipName = (FairyGUI.GTextField)com.GetChild("curEquipName");
				n52 = (FairyGUI.GGraph)com.GetChild("n52");
				CurDesc = (FairyGUI.GTextField)com.GetChild("CurDesc");
				n53 = (FairyGUI.GGraph)com.GetChild("n53");
				LevelUpDesc = (FairyGUI.GTextField)com.GetChild("LevelUpDesc");
				n55 = (FairyGUI.GGraph)com.GetChild("n55");
				targetEquipName = (FairyGUI.GTextField)com.GetChild("targetEquipName");
				// These three buttons are wrapped here, so Dispose must call Dispose on each of
				// them.
				LeftBtn = FUISingleBtn.Create(com.GetChild("LeftBtn"));
				RightBtn = FUISingleBtn.Create(com.GetChild("RightBtn"));
				n58 = (FairyGUI.GGraph)com.GetChild("n58");
				n57 = (FairyGUI.GGraph)com.GetChild("n57");
				GoldText = (FairyGUI.GTextField)com.GetChild("GoldText");
				MaterialText = (FairyGUI.GTextField)com.GetChild("MaterialText");
				LevelUpBtn = FUISingleBtn.Create(com.GetChild("LevelUpBtn"));
				ErrorTipPos = (FairyGUI.GGraph)com.GetChild("ErrorTipPos");
							}
		}

		public override void Dispose()
		{
			if(this.IsDisposed)
			{
				return;
			}
			
			// Repeat Dispose calls stop at the IsDisposed check, so the nested Dispose calls below
			// run once.
			base.Dispose();

			GObjectHelper.Remove(self);
			self = null;
						EquipCtrl = null;
			listctrl = null;
			n10 = null;
			// Disposing a slot also removes that slot's own GObjectHelper entry through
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
			n54 = null;
			curEquipName = null;
			n52 = null;
			CurDesc = null;
			n53 = null;
			LevelUpDesc = null;
			n55 = null;
			targetEquipName = null;
			LeftBtn.Dispose();
			LeftBtn = null;
			RightBtn.Dispose();
			RightBtn = null;
			n58 = null;
			n57 = null;
			GoldText = null;
			MaterialText = null;
			LevelUpBtn.Dispose();
			LevelUpBtn = null;
			// The graph and text fields were never wrapped, so clearing the references is enough.
			ErrorTipPos = null;
					}
	}
}
