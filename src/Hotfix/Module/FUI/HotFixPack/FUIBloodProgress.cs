/*
 * Wraps the BloodProgress item of the HotFixPack package, a FairyGUI progress bar, as an ETHotfix
 * FUI component. The ObjectSystem class forwards the creation argument to Awake, which casts the
 * object to GProgressBar and looks up its n0, bar and title children. Dispose detaches the wrapper
 * and clears those references.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using FairyGUI;
using UnityEngine;
using ETModel;

namespace ETHotfix.HotFixPack
{
	/// <summary>
	/// Marked with ObjectSystem so the ET event system can find it; it only passes the GObject on
	/// to the component's Awake.
	/// </summary>
	[ObjectSystem]
    public class FUIBloodProgressAwakeSystem : AwakeSystem<FUIBloodProgress, GObject>
    {
        public override void Awake(FUIBloodProgress self, GObject go)
        {
            self.Awake(go);
        }
    }
	public sealed class FUIBloodProgress : FUI
	{
		public const string UIPackageName = "HotFixPack";
		public const string UIResName = "BloodProgress";
		
        public const string URL = "ui://ogs080zvetcko";

        public GProgressBar self;
		public GGraph n0;
		public GGraph bar;
		public GTextField title;
		
        private static GObject CreateGObject()
        {
            return UIPackage.CreateObject(UIPackageName, UIResName);
        }

        private static void CreateGObjectAsync(UIPackage.CreateObjectCallback result)
        {
            UIPackage.CreateObjectAsync(UIPackageName, UIResName, result);
        }

        public static FUIBloodProgress CreateInstance()
        {
            return (FUIBloodProgress)ComponentFactory.Create<FUIBloodProgress, GObject>(CreateGObject());
        }

        /// <summary>
        /// The task completes from inside FairyGUI's creation callback, once the object exists and
        /// has been wrapped.
        /// </summary>
        public static async Task<FUIBloodProgress> CreateInstanceAsync()
        {
            TaskCompletionSource<FUIBloodProgress> tcs = new TaskCompletionSource<FUIBloodProgress>();
            CreateGObjectAsync((go) =>
                {
                    tcs.SetResult(ComponentFactory.Create<FUIBloodProgress, GObject>(go));
                });
            return await tcs.Task;
        }

        public static FUIBloodProgress Create(GObject go)
        {
            return (FUIBloodProgress)ComponentFactory.Create<FUIBloodProgress, GObject>(go);
        }
        
        /// <summary>
        /// Reuses a wrapper already attached to go before creating a new one; both paths set
        /// isFromFGUIPool to true.
        /// </summary>
        public static FUIBloodProgress GetFormPool(GObject go)
        {
            FUIBloodProgress ui = go.Get<FUIBloodProgress>();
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

			// Throws InvalidCastException if go is not a GProgressBar; a null go never reaches
			// this line because of the early return.
			self = (GProgressBar)go;
			self.Add(this);
			GComponent com = go.asCom;
			if(com != null)
			{
			    n0 = (GGraph)com.GetChild("n0");
			    bar = (GGraph)com.GetChild("bar");
			    title = (GTextField)com.GetChild("title");
			}
		}
		
		public override void Dispose()
		{
			if(this.IsDisposed)
			{
				return;
			}
			// Only the first call gets past the IsDisposed check; none of the children here are
			// wrappers, so clearing the references is enough.
			base.Dispose();

			self.Remove();
			self = null;
			n0 = null;
			bar = null;
			title = null;
		}
	}
}
