/*
 * Wraps the BaseBuildingCom item of the HotFixPack FairyGUI package in an ETHotfix FUI component
 * and exposes its named children as fields. The static factories either build a new display object
 * from the package, directly or through a callback, or wrap one that already exists. Awake then
 * binds the wrapper to that object and looks up each child by name, giving the six buttons their
 * own FUISingleBtn wrappers. Dispose disposes those nested wrappers and clears every reference.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using FairyGUI;
using UnityEngine;
using ETModel;

namespace ETHotfix.HotFixPack
{
	public sealed class FUIBaseBuildingCom : FUI
	{
		public const string UIPackageName = "HotFixPack";
		public const string UIResName = "BaseBuildingCom";
		
        /// <summary>
        /// FairyGUI resource URL for the same item; the factories here load by package and resource
        /// name instead.
        /// </summary>
        public const string URL = "ui://ogs080zvdm9s9";

        public GComponent self;
		public Controller EquipCtrl;
		public GGraph n10;
		public ETHotfix.HotFixPack.FUISingleBtn LevelUpBtn;
		public GTextField n27;
		public GTextField LevelText;
		public GTextField n37;
		public GTextField DefenceText;
		public ETHotfix.HotFixPack.FUISingleBtn WudiBtn;
		public ETHotfix.HotFixPack.FUISingleBtn DelayBtn;
		public GGraph n44;
		public GTextField GoldText;
		public GTextField WudiCostText;
		public GTextField DelayCostText;
		public ETHotfix.HotFixPack.FUISingleBtn StormBtn;
		public ETHotfix.HotFixPack.FUISingleBtn G2WBtn;
		public ETHotfix.HotFixPack.FUISingleBtn W2GBtn;
		public GGraph ErrorTipPos;
		
        private static GObject CreateGObject()
        {
            return UIPackage.CreateObject(UIPackageName, UIResName);
        }

        private static void CreateGObjectAsync(UIPackage.CreateObjectCallback result)
        {
            UIPackage.CreateObjectAsync(UIPackageName, UIResName, result);
        }

        public static FUIBaseBuildingCom CreateInstance()
        {
            return (FUIBaseBuildingCom)ComponentFactory.Create<FUIBaseBuildingCom, GObject>(CreateGObject());
        }

        /// <summary>
        /// Bridges FairyGUI's callback API to a Task: the TaskCompletionSource is completed inside
        /// the callback with the newly wrapped object, so awaiting returns only after FairyGUI has
        /// delivered it.
        /// </summary>
        public static async Task<FUIBaseBuildingCom> CreateInstanceAsync()
        {
            TaskCompletionSource<FUIBaseBuildingCom> tcs = new TaskCompletionSource<FUIBaseBuildingCom>();
            CreateGObjectAsync((go) =>
                {
                    tcs.SetResult(ComponentFactory.Create<FUIBaseBuildingCom, GObject>(go));
                });
            return await tcs.Task;
        }

        public static FUIBaseBuildingCom Create(GObject go)
        {
            return (FUIBaseBuildingCom)ComponentFactory.Create<FUIBaseBuildingCom, GObject>(go);
        }
        
        /// <summary>
        /// Reuses the wrapper that Get finds on go, otherwise wraps go anew; in both cases
        /// isFromFGUIPool is set to true.
        /// </summary>
        public static FUIBaseBuildingCom GetFormPool(GObject go)
        {
            FUIBaseBuildingCom ui = go.Get<FUIBaseBuildingCom>();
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
            // Only a null or whitespace name is replaced; for example, Id 1001 gives the Name
            // "1001".
            if(string.IsNullOrWhiteSpace(this.Name))
            {
                this.Name = this.Id.ToString();
            }

			// Throws InvalidCastException if go is not a GComponent; once this succeeds, asCom
			// returns the same object, so the null check below always passes here.
			self = (GComponent)go;
			self.Add(this);
			GComponent com = go.asCom;
			if(com != null)
			{
			    EquipCtrl = com.GetController("EquipCtrl");
			    n10 = (GGraph)com.GetChild("n10");
			    // Each button child gets its own FUISingleBtn wrapper; if a child name is missing,
			    // GetChild returns null, which is what Create then receives.
			    LevelUpBtn = ETHotfix.HotFixPack.FUISingleBtn.Create(com.GetChild("LevelUpBtn"));
			    n27 = (GTextField)com.GetChild("n27");
			    LevelText = (GTextField)com.GetChild("LevelText");
			    n37 = (GTextField)com.GetChild("n37");
			    DefenceText = (GTextField)com.GetChild("DefenceText");
			    WudiBtn = ETHotfix.HotFixPack.FUISingleBtn.Create(com.GetChild("WudiBtn"));
			    DelayBtn = ETHotfix.HotFixPack.FUISingleBtn.Create(com.GetChild("DelayBtn"));
			    n44 = (GGraph)com.GetChild("n44");
			    GoldText = (GTextField)com.GetChild("GoldText");
			    WudiCostText = (GTextField)com.GetChild("WudiCostText");
			    DelayCostText = (GTextField)com.GetChild("DelayCostText");
			    StormBtn = ETHotfix.HotFixPack.FUISingleBtn.Create(com.GetChild("StormBtn"));
			    G2WBtn = ETHotfix.HotFixPack.FUISingleBtn.Create(com.GetChild("G2WBtn"));
			    W2GBtn = ETHotfix.HotFixPack.FUISingleBtn.Create(com.GetChild("W2GBtn"));
			    ErrorTipPos = (GGraph)com.GetChild("ErrorTipPos");
			}
		}
		
		public override void Dispose()
		{
			if(this.IsDisposed)
			{
				return;
			}
			// Repeat calls stop at the IsDisposed check; the nested FUISingleBtn wrappers are
			// separate components, so each is disposed explicitly before its field is cleared.
			base.Dispose();

			self.Remove();
			self = null;
			EquipCtrl = null;
			n10 = null;
			
			LevelUpBtn.Dispose();
			LevelUpBtn = null;
			n27 = null;
			LevelText = null;
			n37 = null;
			DefenceText = null;
			
			WudiBtn.Dispose();
			WudiBtn = null;
			
			DelayBtn.Dispose();
			DelayBtn = null;
			n44 = null;
			GoldText = null;
			WudiCostText = null;
			DelayCostText = null;
			
			StormBtn.Dispose();
			StormBtn = null;
			
			G2WBtn.Dispose();
			G2WBtn = null;
			
			W2GBtn.Dispose();
			W2GBtn = null;
			ErrorTipPos = null;
		}
	}
}
