/*
 * Wraps the ChallengeBtn item of the HotFixPack package, a FairyGUI button, as an ETHotfix FUI
 * component; FUIChallengeListPanel holds ten of them. Awake binds the wrapper to the GButton and
 * resolves its button controller, its bg and n3 images and its title text. Dispose clears those
 * references.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using FairyGUI;
using UnityEngine;
using ETModel;

namespace ETHotfix.HotFixPack
{
	/// <summary>
	/// Passes the creation argument through to FUIChallengeBtn.Awake.
	/// </summary>
	[ObjectSystem]
    public class FUIChallengeBtnAwakeSystem : AwakeSystem<FUIChallengeBtn, GObject>
    {
        public override void Awake(FUIChallengeBtn self, GObject go)
        {
            self.Awake(go);
        }
    }
	public sealed class FUIChallengeBtn : FUI
	{
		public const string UIPackageName = "HotFixPack";
		public const string UIResName = "ChallengeBtn";
		
        public const string URL = "ui://ogs080zvocmlbe";

        public GButton self;
		public Controller button;
		public GImage bg;
		public GTextField title;
		public GImage n3;
		
        private static GObject CreateGObject()
        {
            return UIPackage.CreateObject(UIPackageName, UIResName);
        }

        private static void CreateGObjectAsync(UIPackage.CreateObjectCallback result)
        {
            UIPackage.CreateObjectAsync(UIPackageName, UIResName, result);
        }

        public static FUIChallengeBtn CreateInstance()
        {
            return (FUIChallengeBtn)ComponentFactory.Create<FUIChallengeBtn, GObject>(CreateGObject());
        }

        /// <summary>
        /// FairyGUI's callback completes the TaskCompletionSource, so awaiting returns only after
        /// the object exists and has been wrapped.
        /// </summary>
        public static async Task<FUIChallengeBtn> CreateInstanceAsync()
        {
            TaskCompletionSource<FUIChallengeBtn> tcs = new TaskCompletionSource<FUIChallengeBtn>();
            CreateGObjectAsync((go) =>
                {
                    tcs.SetResult(ComponentFactory.Create<FUIChallengeBtn, GObject>(go));
                });
            return await tcs.Task;
        }

        public static FUIChallengeBtn Create(GObject go)
        {
            return (FUIChallengeBtn)ComponentFactory.Create<FUIChallengeBtn, GObject>(go);
        }
        
        /// <summary>
        /// Reuses a wrapper that Get finds on go, otherwise creates one; the pool flag is set on
        /// either result.
        /// </summary>
        public static FUIChallengeBtn GetFormPool(GObject go)
        {
            FUIChallengeBtn ui = go.Get<FUIChallengeBtn>();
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
            // Only a null or whitespace name is replaced, here by the Id; for example, Id 42 gives
            // "42".
            if(string.IsNullOrWhiteSpace(this.Name))
            {
                this.Name = this.Id.ToString();
            }

			// This cast throws if go is not a GButton.
			self = (GButton)go;
			self.Add(this);
			GComponent com = go.asCom;
			if(com != null)
			{
			    button = com.GetController("button");
			    bg = (GImage)com.GetChild("bg");
			    title = (GTextField)com.GetChild("title");
			    n3 = (GImage)com.GetChild("n3");
			}
		}
		
		public override void Dispose()
		{
			if(this.IsDisposed)
			{
				return;
			}
			// The IsDisposed guard makes a second Dispose call do nothing.
			base.Dispose();

			self.Remove();
			self = null;
			button = null;
			bg = null;
			title = null;
			n3 = null;
		}
	}
}
