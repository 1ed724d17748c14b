/*
 * Wraps the HotFixPack skill selection screen, a component with a selection-state controller, five
 * skill slots, a skill list, description texts, graphs and three single buttons. Awake binds plain
 * children by casting and builds nested wrappers for the slots (FUISkillSelectItem) and the
 * buttons (FUISingleBtn), each through its own Create and therefore its own Awake. Dispose
 * disposes those eight child wrappers and clears all references, so the screen owns the child
 * entities it created.
 */
using System.Threading.Tasks;
using UnityEngine;
using FairyGUI;

//客户端自动生成-请勿手工修改
namespace ETHotfix.HotFixPack
{
	[ETModel.ObjectSystem]
	public class FUISkillSelectComAwakeSystem : AwakeSystem<FUISkillSelectCom, FairyGUI.GObject>
	{
		public override void Awake(FUISkillSelectCom self, GObject go)
		{
			self.Awake(go);
		}
	}


	public sealed class FUISkillSelectCom : FUI
	{
		// 组件资源名
		public const string UIPackageName = "HotFixPack";
		public const string UIResName = "SkillSelectCom";

		
		/// <summary>
		/// The screen object itself; the field is cleared in Dispose only after self.Remove has
		/// detached this wrapper.
		/// </summary>
		public FairyGUI.GComponent self;
		public FairyGUI.Controller SelectState;
		public FairyGUI.GGraph n0;
		public FairyGUI.GGraph n15;
		public FUISkillSelectItem Skill1;
		public FUISkillSelectItem Skill2;
		public FUISkillSelectItem Skill3;
		public FUISkillSelectItem Skill4;
		public FUISkillSelectItem Skill5;
		public FairyGUI.GGraph n13;
		/// <summary>
		/// Kept as a plain GList; its items get no wrappers here, unlike the fixed slots and
		/// buttons.
		/// </summary>
		public FairyGUI.GList SkillList;
		public FairyGUI.GTextField SkillDesText;
		public FairyGUI.GTextField n17;
		public FUISingleBtn ChangeSkillBtn;
		public FUISingleBtn SaveSkillConfig;
		public FUISingleBtn StartGame;
		public const string URL = "ui://ogs080zvjv6pas";

		private static GObject CreateGObject()
        {
			return UIPackage.CreateObject(UIPackageName, UIResName);
        }

		private static void CreateGObjectAsync(UIPackage.CreateObjectCallback result)
        {
			UIPackage.CreateObjectAsync(UIPackageName, UIResName, result);
        }

        public static FUISkillSelectCom CreateInstance()
        {
			return ComponentFactory.Create<FUISkillSelectCom, GObject>(CreateGObject());
		}

		public static async Task<FUISkillSelectCom> CreateInstanceAsync()
		{
			var tcs = new TaskCompletionSource<FUISkillSelectCom>();
			CreateGObjectAsync((go) =>
			{
				tcs.SetResult(ComponentFactory.Create<FUISkillSelectCom, GObject>(go));
			});
			return await tcs.Task;
		}

		public static FUISkillSelectCom Create(GObject go)
        {
			return ComponentFactory.Create<FUISkillSelectCom, GObject>(go);
        }

		public static FUISkillSelectCom GetFormPool(GObject go)
        {
            var fui = go.Get<FUISkillSelectCom>();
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

			this.self = (FairyGUI.GComponent)go;
			go.Add(this.self, this);
			FairyGUI.GComponent com = go.asCom;
			if(com != null)
			{
				this.SelectState = com.GetController("SelectState");
				this.n0 = (FairyGUI.GGraph)com.GetChild("n0");
				this.n15 = (FairyGUI.GGraph)com.GetChild("n15");
				// Each slot component gets a FUISkillSelectItem entity; that class's Awake casts
				// to GComponent, so any component child can be bound.
				this.Skill1 = FUISkillSelectItem.Create(com.GetChild("Skill1"));
				this.Skill2 = FUISkillSelectItem.Create(com.GetChild("Skill2"));
				this.Skill3 = FUISkillSelectItem.Create(com.GetChild("Skill3"));
				this.Skill4 = FUISkillSelectItem.Create(com.GetChild("Skill4"));
				this.Skill5 = FUISkillSelectItem.Create(com.GetChild("Skill5"));
				this.n13 = (FairyGUI.GGraph)com.GetChild("n13");
				this.SkillList = (FairyGUI.GList)com.GetChild("SkillList");
				this.SkillDesText = (FairyGUI.GTextField)com.GetChild("SkillDesText");
				this.n17 = (FairyGUI.GTextField)com.GetChild("n17");
				// The three buttons reuse the FUISingleBtn wrapper, whose Awake casts to GButton
				// and so throws if one of these children is not a button.
				this.ChangeSkillBtn = FUISingleBtn.Create(com.GetChild("ChangeSkillBtn"));
				this.SaveSkillConfig = FUISingleBtn.Create(com.GetChild("SaveSkillConfig"));
				this.StartGame = FUISingleBtn.Create(com.GetChild("StartGame"));
			}
		}
		
		public override void Dispose()
        {
			// Guards the whole disposal chain: a second call would otherwise reach self.Remove and
			// the child Dispose calls through fields already set to null.
			if (IsDisposed)
				return;

			base.Dispose();

			this.self.Remove();
			this.self = null;
			this.SelectState = null;
			this.n0 = null;
			this.n15 = null;
			// Child wrappers are disposed before their fields are nulled; FairyGUI-only references
			// such as SkillList just drop the reference.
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
			this.n13 = null;
			this.SkillList = null;
			this.SkillDesText = null;
			this.n17 = null;
			this.ChangeSkillBtn.Dispose();
			this.ChangeSkillBtn = null;
			this.SaveSkillConfig.Dispose();
			this.SaveSkillConfig = null;
			this.StartGame.Dispose();
			this.StartGame = null;
		}
	}
}
