/*
 * Wraps the ChallengeCom item of the HotFixPack package as an ETHotfix FUI component. Awake binds
 * the GComponent and wraps three children in their own FUI types: a FUITimer, a FUIMonsterBtn and
 * a FUISkillGroupItem. It also keeps plain references to a graph, an image and a text field, and
 * fetches the ClickTipTween transition. Dispose disposes the three nested wrappers and clears
 * every other reference.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using FairyGUI;
using UnityEngine;
using ETModel;

namespace ETHotfix.HotFixPack
{
	/// <summary>
	/// Forwards the GObject given at creation to FUIChallengeCom.Awake.
	/// </summary>
	[ObjectSystem]
    public class FUIChallengeComAwakeSystem : AwakeSystem<FUIChallengeCom, GObject>
    {
        public override void Awake(FUIChallengeCom self, GObject go)
        {
            self.Awake(go);
        }
    }
	public sealed class FUIChallengeCom : FUI
	{
		public const string UIPackageName = "HotFixPack";
		public const string UIResName = "ChallengeCom";
		
        public const string URL = "ui://ogs080zvqt7lb7";

        public GComponent self;
		public GGraph n106;
		public ETHotfix.HotFixPack.FUITimer Timer;
		public ETHotfix.HotFixPack.FUIMonsterBtn ChallengeMonster;
		public ETHotfix.HotFixPack.FUISkillGroupItem ClickArea;
		public GImage n123;
		public GTextField n124;
		public Transition ClickTipTween;
		
        private static GObject CreateGObject()
        {
            return UIPackage.CreateObject(UIPackageName, UIResName);
        }

        private static void CreateGObjectAsync(UIPackage.CreateObjectCallback result)
        {
            UIPackage.CreateObjectAsync(UIPackageName, UIResName, result);
        }

        public static FUIChallengeCom CreateInstance()
        {
            return (FUIChallengeCom)ComponentFactory.Create<FUIChallengeCom, GObject>(CreateGObject());
        }

        /// <summary>
        /// The returned task stays pending until FairyGUI invokes the creation callback, which
        /// wraps the object and completes the task.
        /// </summary>
        public static async Task<FUIChallengeCom> CreateInstanceAsync()
        {
            TaskCompletionSource<FUIChallengeCom> tcs = new TaskCompletionSource<FUIChallengeCom>();
            CreateGObjectAsync((go) =>
                {
                    tcs.SetResult(ComponentFactory.Create<FUIChallengeCom, GObject>(go));
                });
            return await tcs.Task;
        }

        public static FUIChallengeCom Create(GObject go)
        {
            return (FUIChallengeCom)ComponentFactory.Create<FUIChallengeCom, GObject>(go);
        }
        
        /// <summary>
        /// Looks for a wrapper already attached to go before creating one; isFromFGUIPool is true
        /// either way.
        /// </summary>
        public static FUIChallengeCom GetFormPool(GObject go)
        {
            FUIChallengeCom ui = go.Get<FUIChallengeCom>();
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
            if(string.IsNullOrWhiteSpace(this.Name))
            {
                this.Name = this.Id.ToString();
            }

			// Throws if go is not a GComponent; after this cast succeeds, asCom cannot be null, so
			// the lookups always run.
			self = (GComponent)go;
			self.Add(this);
			GComponent com = go.asCom;
			if(com != null)
			{
			    n106 = (GGraph)com.GetChild("n106");
			    Timer = ETHotfix.HotFixPack.FUITimer.Create(com.GetChild("Timer"));
			    ChallengeMonster = ETHotfix.HotFixPack.FUIMonsterBtn.Create(com.GetChild("ChallengeMonster"));
			    ClickArea = ETHotfix.HotFixPack.FUISkillGroupItem.Create(com.GetChild("ClickArea"));
			    n123 = (GImage)com.GetChild("n123");
			    n124 = (GTextField)com.GetChild("n124");
			    // GetTransition returns the component's named FairyGUI Transition; it is only
			    // referenced here, so Dispose clears it rather than disposing it.
			    ClickTipTween = com.GetTransition("ClickTipTween");
			}
		}
		
		public override void Dispose()
		{
			if(this.IsDisposed)
			{
				return;
			}
			// After base.Dispose, only the three FUI wrappers need explicit disposal; the
			// transition and the plain children are just dereferenced.
			base.Dispose();

			self.Remove();
			self = null;
			n106 = null;
			
			Timer.Dispose();
			Timer = null;
			
			ChallengeMonster.Dispose();
			ChallengeMonster = null;
			
			ClickArea.Dispose();
			ClickArea = null;
			n123 = null;
			n124 = null;
			ClickTipTween = null;
		}
	}
}
