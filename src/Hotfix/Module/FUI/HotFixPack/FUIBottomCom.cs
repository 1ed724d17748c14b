/*
 * Wraps the BottomCom item of the HotFixPack package as an ETHotfix FUI component and gives named
 * access to its children. Awake binds the wrapper to the display object and fetches the
 * BottomBtnCtrl controller. It then builds nested wrappers for the EquipmentCom, BaseBuildingCom
 * and SkillCom components, the three FUIBottonBtn buttons and the WuDiCom frame, and keeps plain
 * text fields for six stat values and their labels. Dispose tears these down in the same order,
 * disposing each nested wrapper before nulling its field.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using FairyGUI;
using UnityEngine;
using ETModel;

namespace ETHotfix.HotFixPack
{
	/// <summary>
	/// Forwards the GObject given at creation to FUIBottomCom.Awake; the ObjectSystem attribute
	/// marks it for the ET event system.
	/// </summary>
	[ObjectSystem]
    public class FUIBottomComAwakeSystem : AwakeSystem<FUIBottomCom, GObject>
    {
        public override void Awake(FUIBottomCom self, GObject go)
        {
            self.Awake(go);
        }
    }
	public sealed class FUIBottomCom : FUI
	{
		public const string UIPackageName = "HotFixPack";
		public const string UIResName = "BottomCom";
		
        public const string URL = "ui://ogs080zvdm9s1";

        public GComponent self;
		public Controller BottomBtnCtrl;
		public GGraph n0;
		public ETHotfix.HotFixPack.FUIEquipmentCom EquipmentCom;
		public ETHotfix.HotFixPack.FUIBaseBuildingCom BaseBuildingCom;
		public ETHotfix.HotFixPack.FUISkillCom SkillCom;
		public ETHotfix.HotFixPack.FUIBottonBtn BaseBuilding;
		public ETHotfix.HotFixPack.FUIBottonBtn Equipment;
		public ETHotfix.HotFixPack.FUIBottonBtn Skill;
		public ETHotfix.HotFixPack.FUIWudiFrameCom WuDiCom;
		public GTextField n18;
		public GTextField n19;
		public GTextField n20;
		public GTextField n21;
		public GTextField n22;
		public GTextField n23;
		public GTextField MaxHPText;
		public GTextField DamageText;
		public GTextField DefenceText;
		public GTextField AttackSpeedText;
		public GTextField CriticlePercentText;
		public GTextField CriticleAddText;
		
        private static GObject CreateGObject()
        {
            return UIPackage.CreateObject(UIPackageName, UIResName);
        }

        private static void CreateGObjectAsync(UIPackage.CreateObjectCallback result)
        {
            UIPackage.CreateObjectAsync(UIPackageName, UIResName, result);
        }

        public static FUIBottomCom CreateInstance()
        {
            return (FUIBottomCom)ComponentFactory.Create<FUIBottomCom, GObject>(CreateGObject());
        }

        /// <summary>
        /// Completes the task inside FairyGUI's async creation callback with the newly wrapped
        /// component.
        /// </summary>
        public static async Task<FUIBottomCom> CreateInstanceAsync()
        {
            TaskCompletionSource<FUIBottomCom> tcs = new TaskCompletionSource<FUIBottomCom>();
            CreateGObjectAsync((go) =>
                {
                    tcs.SetResult(ComponentFactory.Create<FUIBottomCom, GObject>(go));
                });
            return await tcs.Task;
        }

        public static FUIBottomCom Create(GObject go)
        {
            return (FUIBottomCom)ComponentFactory.Create<FUIBottomCom, GObject>(go);
        }
        
        /// <summary>
        /// Returns the wrapper already attached to go if there is one, otherwise wraps go;
        /// isFromFGUIPool ends up true in both cases.
        /// </summary>
        public static FUIBottomCom GetFormPool(GObject go)
        {
            FUIBottomCom ui = go.Get<FUIBottomCom>();
            if (ui == null)
            {
                ui = Create(go);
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
            this.GObject = go;
            // Keeps any name set before Awake; a blank name is replaced by the Id as text.
            if(string.IsNullOrWhiteSpace(this.Name))
            {
                this.Name = this.Id.ToString();
            }

			// The cast throws if go is not a GComponent; once it succeeds, asCom is the same
			// object, so the block below always runs.
			self = (GComponent)go;
			self.Add(this);
			GComponent com = go.asCom;
			if(com != null)
			{
			    BottomBtnCtrl = com.GetController("BottomBtnCtrl");
			    n0 = (GGraph)com.GetChild("n0");
			    // Each nested component gets its own FUI wrapper through its type's Create method;
			    // if a child is missing from the layout, GetChild returns null and Create receives
			    // that null.
			    EquipmentCom = ETHotfix.HotFixPack.FUIEquipmentCom.Create(com.GetChild("EquipmentCom"));
			    BaseBuildingCom = ETHotfix.HotFixPack.FUIBaseBuildingCom.Create(com.GetChild("BaseBuildingCom"));
			    SkillCom = ETHotfix.HotFixPack.FUISkillCom.Create(com.GetChild("SkillCom"));
			    BaseBuilding = ETHotfix.HotFixPack.FUIBottonBtn.Create(com.GetChild("BaseBuilding"));
			    Equipment = ETHotfix.HotFixPack.FUIBottonBtn.Create(com.GetChild("Equipment"));
			    Skill = ETHotfix.HotFixPack.FUIBottonBtn.Create(com.GetChild("Skill"));
			    WuDiCom = ETHotfix.HotFixPack.FUIWudiFrameCom.Create(com.GetChild("WuDiCom"));
			    n18 = (GTextField)com.GetChild("n18");
			    n19 = (GTextField)com.GetChild("n19");
			    n20 = (GTextField)com.GetChild("n20");
			    n21 = (GTextField)com.GetChild("n21");
			    n22 = (GTextField)com.GetChild("n22");
			    n23 = (GTextField)com.GetChild("n23");
			    MaxHPText = (GTextField)com.GetChild("MaxHPText");
			    DamageText = (GTextField)com.GetChild("DamageText");
			    DefenceText = (GTextField)com.GetChild("DefenceText");
			    AttackSpeedText = (GTextField)com.GetChild("AttackSpeedText");
			    CriticlePercentText = (GTextField)com.GetChild("CriticlePercentText");
			    CriticleAddText = (GTextField)com.GetChild("CriticleAddText");
			}
		}
		
		public override void Dispose()
		{
			if(this.IsDisposed)
			{
				return;
			}
			// Later calls stop at the IsDisposed check; the seven nested wrappers below are
			// separate components, so each is disposed explicitly.
			base.Dispose();

			self.Remove();
			self = null;
			BottomBtnCtrl = null;
			n0 = null;
			
			EquipmentCom.Dispose();
			EquipmentCom = null;
			
			BaseBuildingCom.Dispose();
			BaseBuildingCom = null;
			
			SkillCom.Dispose();
			SkillCom = null;
			
			BaseBuilding.Dispose();
			BaseBuilding = null;
			
			Equipment.Dispose();
			Equipment = null;
			
			Skill.Dispose();
			Skill = null;
			
			WuDiCom.Dispose();
			WuDiCom = null;
			n18 = null;
			n19 = null;
			n20 = null;
			n21 = null;
			n22 = null;
			n23 = null;
			MaxHPText = null;
			DamageText = null;
			DefenceText = null;
			AttackSpeedText = null;
			CriticlePercentText = null;
			CriticleAddText = null;
		}
	}
}
