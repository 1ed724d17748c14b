/*
 * Wraps the HotFixPack skill panel, a component holding a skill controller, five equipment-item
 * slots, a description text, an experience bar and a level text. Awake binds plain children by
 * casting and gives nested components their own wrappers through FUIEquipmentItem.Create and
 * FUISkillExpPgBar.Create, so the panel owns six child entities. Dispose releases those children
 * before clearing the references, so the nested wrappers do not outlive the panel.
 */
using System.Threading.Tasks;
using UnityEngine;
using FairyGUI;

//客户端自动生成-请勿手工修改
namespace ETHotfix.HotFixPack
{
	[ETModel.ObjectSystem]
	public class FUISkillComAwakeSystem : AwakeSystem<FUISkillCom, FairyGUI.GObject>
	{
		/// <summary>
		/// The ObjectSystem attribute marks this class for the framework's system scan; its Awake
		/// passes the GObject given to ComponentFactory.Create on to the instance.
		/// </summary>
		public override void Awake(FUISkillCom self, GObject go)
		{
			self.Awake(go);
		}
	}


	public sealed class FUISkillCom : FUI
	{
		// 组件资源名
		public const string UIPackageName = "HotFixPack";
		public const string UIResName = "SkillCom";

		
		public FairyGUI.GComponent self;
		public FairyGUI.Controller SkillCtrl;
		public FairyGUI.GGraph n10;
		public FUIEquipmentItem Skill1;
		public FUIEquipmentItem Skill2;
		public FUIEquipmentItem Skill3;
		public FUIEquipmentItem Skill4;
		public FUIEquipmentItem Skill5;
		public FairyGUI.GTextField SkillDesText;
		public FUISkillExpPgBar ExpBar;
		public FairyGUI.GTextField n39;
		public FairyGUI.GTextField LevelText;
		public const string URL = "ui://ogs080zvdm9se";

		private static GObject CreateGObject()
        {
			return UIPackage.CreateObject(UIPackageName, UIResName);
        }

		private static void CreateGObjectAsync(UIPackage.CreateObjectCallback result)
        {
			UIPackage.CreateObjectAsync(UIPackageName, UIResName, result);
        }

        public static FUISkillCom CreateInstance()
        {
			return ComponentFactory.Create<FUISkillCom, GObject>(CreateGObject());
		}

		public static async Task<FUISkillCom> CreateInstanceAsync()
		{
			var tcs = new TaskCompletionSource<FUISkillCom>();
			CreateGObjectAsync((go) =>
			{
				tcs.SetResult(ComponentFactory.Create<FUISkillCom, GObject>(go));
			});
			return await tcs.Task;
		}

		public static FUISkillCom Create(GObject go)
        {
			return ComponentFactory.Create<FUISkillCom, GObject>(go);
        }

		public static FUISkillCom GetFormPool(GObject go)
        {
            var fui = go.Get<FUISkillCom>();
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

			GObject = go;

			if (string.IsNullOrWhiteSpace(this.Name))
                this.Name = this.Id.ToString();

			// A GComponent cast accepts any component type, unlike the GButton casts used by the
			// button wrappers; asCom then yields the same object as a GComponent for the child
			// lookups.
			this.self = (FairyGUI.GComponent)go;
			go.Add(this.self, this);
			FairyGUI.GComponent com = go.asCom;
			if(com != null)
			{
				this.SkillCtrl = com.GetController("SkillCtrl");
				this.n10 = (FairyGUI.GGraph)com.GetChild("n10");
				// Each slot is a nested component, so it gets its own FUIEquipmentItem entity
				// instead of a plain cast; Skill1 through Skill5 share one wrapper type.
				this.Skill1 = FUIEquipmentItem.Create(com.GetChild("Skill1"));
				this.Skill2 = FUIEquipmentItem.Create(com.GetChild("Skill2"));
				this.Skill3 = FUIEquipmentItem.Create(com.GetChild("Skill3"));
				this.Skill4 = FUIEquipmentItem.Create(com.GetChild("Skill4"));
				this.Skill5 = FUIEquipmentItem.Create(com.GetChild("Skill5"));
				this.SkillDesText = (FairyGUI.GTextField)com.GetChild("SkillDesText");
				this.ExpBar = FUISkillExpPgBar.Create(com.GetChild("ExpBar"));
				this.n39 = (FairyGUI.GTextField)com.GetChild("n39");
				this.LevelText = (FairyGUI.GTextField)com.GetChild("LevelText");
			}
		}
		
		public override void Dispose()
        {
			if (IsDisposed)
				return;

			base.Dispose();

			this.self.Remove();
			this.self = null;
			this.SkillCtrl = null;
			this.n10 = null;
			// Child wrappers are disposed explicitly because nulling the field alone would leave
			// their entities alive; plain FairyGUI references only need nulling.
			this.Skill1.Dispose();
			this.Skill1 = null;
			this.Skill2.Dispose();
			this.Skill2 = null;
			this.Skill3.Dispose();
			this.Skill3 = null;
			this.Skill4.Dispose();
			this.Skill4 = null;
			this.Skill5.Dispose();
			this.Skill5 = null;
			this.SkillDesText = null;
			this.ExpBar.Dispose();
			this.ExpBar = null;
			this.n39 = null;
			this.LevelText = null;
		}
	}
}
