/*
 * Wraps the ChallengeListPanel item of the HotFixPack package as an ETHotfix FUI component that
 * holds a cancel button and ten challenge buttons named C1 to C10. Awake binds the GComponent and
 * wraps each button child in its own FUI type: FUISingleBtn for CancelBtn and FUIChallengeBtn for
 * the rest. Dispose disposes all eleven nested wrappers in the order they were created and clears
 * the references.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using FairyGUI;
using UnityEngine;
using ETModel;

namespace ETHotfix.HotFixPack
{
	/// <summary>
	/// Forwards the creation argument to FUIChallengeListPanel.Awake.
	/// </summary>
	[ObjectSystem]
    public class FUIChallengeListPanelAwakeSystem : AwakeSystem<FUIChallengeListPanel, GObject>
    {
        public override void Awake(FUIChallengeListPanel self, GObject go)
        {
            self.Awake(go);
        }
    }
	public sealed class FUIChallengeListPanel : FUI
	{
		public const string UIPackageName = "HotFixPack";
		public const string UIResName = "ChallengeListPanel";
		
        public const string URL = "ui://ogs080zvodr4bd";

        public GComponent self;
		public GGraph n106;
		public ETHotfix.HotFixPack.FUISingleBtn CancelBtn;
		public ETHotfix.HotFixPack.FUIChallengeBtn C2;
		public ETHotfix.HotFixPack.FUIChallengeBtn C3;
		public ETHotfix.HotFixPack.FUIChallengeBtn C4;
		public ETHotfix.HotFixPack.FUIChallengeBtn C6;
		public ETHotfix.HotFixPack.FUIChallengeBtn C7;
		public ETHotfix.HotFixPack.FUIChallengeBtn C8;
		public ETHotfix.HotFixPack.FUIChallengeBtn C9;
		public ETHotfix.HotFixPack.FUIChallengeBtn C1;
		public ETHotfix.HotFixPack.FUIChallengeBtn C5;
		public ETHotfix.HotFixPack.FUIChallengeBtn C10;
		
        private static GObject CreateGObject()
        {
            return UIPackage.CreateObject(UIPackageName, UIResName);
        }

        private static void CreateGObjectAsync(UIPackage.CreateObjectCallback result)
        {
            UIPackage.CreateObjectAsync(UIPackageName, UIResName, result);
        }

        public static FUIChallengeListPanel CreateInstance()
        {
            return (FUIChallengeListPanel)ComponentFactory.Create<FUIChallengeListPanel, GObject>(CreateGObject());
        }

        /// <summary>
        /// Completes the task from inside FairyGUI's creation callback, so awaiting yields the
        /// wrapped panel only once the object has been created.
        /// </summary>
        public static async Task<FUIChallengeListPanel> CreateInstanceAsync()
        {
            TaskCompletionSource<FUIChallengeListPanel> tcs = new TaskCompletionSource<FUIChallengeListPanel>();
            CreateGObjectAsync((go) =>
                {
                    tcs.SetResult(ComponentFactory.Create<FUIChallengeListPanel, GObject>(go));
                });
            return await tcs.Task;
        }

        public static FUIChallengeListPanel Create(GObject go)
        {
            return (FUIChallengeListPanel)ComponentFactory.Create<FUIChallengeListPanel, GObject>(go);
        }
        
        /// <summary>
        /// Returns the wrapper that Get finds on go, creating one if none is found, and sets
        /// isFromFGUIPool on whichever it returns.
        /// </summary>
        public static FUIChallengeListPanel GetFormPool(GObject go)
        {
            FUIChallengeListPanel ui = go.Get<FUIChallengeListPanel>();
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
            // Blank names fall back to the Id as text; a name set before Awake is kept.
            if(string.IsNullOrWhiteSpace(this.Name))
            {
                this.Name = this.Id.ToString();
            }

			// The cast throws if go is not a GComponent; once it succeeds, asCom returns the same
			// object, so the block always runs.
			self = (GComponent)go;
			self.Add(this);
			GComponent com = go.asCom;
			if(com != null)
			{
			    n106 = (GGraph)com.GetChild("n106");
			    CancelBtn = ETHotfix.HotFixPack.FUISingleBtn.Create(com.GetChild("CancelBtn"));
			    // The lookups do not depend on each other, so the order C2 to C4, C6 to C9, C1,
			    // C5, C10 has no effect; each name must match a child, otherwise Create receives
			    // null.
			    C2 = ETHotfix.HotFixPack.FUIChallengeBtn.Create(com.GetChild("C2"));
			    C3 = ETHotfix.HotFixPack.FUIChallengeBtn.Create(com.GetChild("C3"));
			    C4 = ETHotfix.HotFixPack.FUIChallengeBtn.Create(com.GetChild("C4"));
			    C6 = ETHotfix.HotFixPack.FUIChallengeBtn.Create(com.GetChild("C6"));
			    C7 = ETHotfix.HotFixPack.FUIChallengeBtn.Create(com.GetChild("C7"));
			    C8 = ETHotfix.HotFixPack.FUIChallengeBtn.Create(com.GetChild("C8"));
			    C9 = ETHotfix.HotFixPack.FUIChallengeBtn.Create(com.GetChild("C9"));
			    C1 = ETHotfix.HotFixPack.FUIChallengeBtn.Create(com.GetChild("C1"));
			    C5 = ETHotfix.HotFixPack.FUIChallengeBtn.Create(com.GetChild("C5"));
			    C10 = ETHotfix.HotFixPack.FUIChallengeBtn.Create(com.GetChild("C10"));
			}
		}
		
		public override void Dispose()
		{
			if(this.IsDisposed)
			{
				return;
			}
			// A second call returns at the IsDisposed check; each of the eleven nested wrappers is
			// disposed before its field is cleared.
			base.Dispose();

			self.Remove();
			self = null;
			n106 = null;
			
			CancelBtn.Dispose();
			CancelBtn = null;
			
			C2.Dispose();
			C2 = null;
			
			C3.Dispose();
			C3 = null;
			
			C4.Dispose();
			C4 = null;
			
			C6.Dispose();
			C6 = null;
			
			C7.Dispose();
			C7 = null;
			
			C8.Dispose();
			C8 = null;
			
			C9.Dispose();
			C9 = null;
			
			C1.Dispose();
			C1 = null;
			
			C5.Dispose();
			C5 = null;
			
			C10.Dispose();
			C10 = null;
		}
	}
}
