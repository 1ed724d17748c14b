/*
 * Wraps the BottonBtn item of the HotFixPack package, a FairyGUI button, as an ETHotfix FUI
 * component; FUIBottomCom builds three of these. Awake binds the wrapper to the GButton and looks
 * up its button controller, n0 image and n1 text. Dispose clears those references.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using FairyGUI;
using UnityEngine;
using ETModel;

namespace ETHotfix.HotFixPack
{
	/// <summary>
	/// Hands the GObject passed at creation on to FUIBottonBtn.Awake.
	/// </summary>
	[ObjectSystem]
    public class FUIBottonBtnAwakeSystem : AwakeSystem<FUIBottonBtn, GObject>
    {
        public override void Awake(FUIBottonBtn self, GObject go)
        {
            self.Awake(go);
        }
    }
	public sealed class FUIBottonBtn : FUI
	{
		public const string UIPackageName = "HotFixPack";
		public const string UIResName = "BottonBtn";
		
        public const string URL = "ui://ogs080zvdm9s2";

        public GButton self;
		public Controller button;
		public GImage n0;
		public GTextField n1;
		
        private static GObject CreateGObject()
        {
            return UIPackage.CreateObject(UIPackageName, UIResName);
        }

        private static void CreateGObjectAsync(UIPackage.CreateObjectCallback result)
        {
            UIPackage.CreateObjectAsync(UIPackageName, UIResName, result);
        }

        public static FUIBottonBtn CreateInstance()
        {
            return (FUIBottonBtn)ComponentFactory.Create<FUIBottonBtn, GObject>(CreateGObject());
        }

        /// <summary>
        /// The task finishes when FairyGUI's async creation callback runs and sets the wrapped
        /// result.
        /// </summary>
        public static async Task<FUIBottonBtn> CreateInstanceAsync()
        {
            TaskCompletionSource<FUIBottonBtn> tcs = new TaskCompletionSource<FUIBottonBtn>();
            CreateGObjectAsync((go) =>
                {
                    tcs.SetResult(ComponentFactory.Create<FUIBottonBtn, GObject>(go));
                });
            return await tcs.Task;
        }

        public static FUIBottonBtn Create(GObject go)
        {
            return (FUIBottonBtn)ComponentFactory.Create<FUIBottonBtn, GObject>(go);
        }
        
        /// <summary>
        /// Prefers the wrapper already attached to go; isFromFGUIPool is set whether that wrapper
        /// was found or created.
        /// </summary>
        public static FUIBottonBtn GetFormPool(GObject go)
        {
            FUIBottonBtn ui = go.Get<FUIBottonBtn>();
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

			// Throws InvalidCastException if go is not a GButton; a null go never reaches this
			// line because of the early return.
			self = (GButton)go;
			self.Add(this);
			GComponent com = go.asCom;
			if(com != null)
			{
			    button = com.GetController("button");
			    n0 = (GImage)com.GetChild("n0");
			    n1 = (GTextField)com.GetChild("n1");
			}
		}
		
		public override void Dispose()
		{
			if(this.IsDisposed)
			{
				return;
			}
			// Repeat calls are stopped by the IsDisposed check; no child here is a wrapper, so
			// nulling the references is all that is left.
			base.Dispose();

			self.Remove();
			self = null;
			button = null;
			n0 = null;
			n1 = null;
		}
	}
}
