/*
 * Wraps the HotFixPack start screen component in an ETHotfix FUI object and binds its children,
 * seven of which are buttons that get FUI wrappers of their own. The awake system hands the
 * GObject to Awake. Awake stores it, registers the wrapper in GObjectHelper so GetFormPool can
 * find it again, and fetches each child by name. Dispose reverses this: it unregisters the
 * wrapper, disposes the nested button wrappers and clears every reference.
 */
using FairyGUI;
using System.Threading.Tasks;
using UnityEngine;

namespace ETHotfix.HotFixPack
{
	[ETModel.ObjectSystemAttribute]
	public class FUIStartComAwakeSystem: AwakeSystem<FUIStartCom, FairyGUI.GObject>
	{
		public override void Awake(FUIStartCom self, FairyGUI.GObject go)
		{
			self.Awake(go);
        }
		
    }

	public sealed class FUIStartCom: FUI
	{
		public const string UIPackageName = "HotFixPack";
		public const string UIResName = "StartCom";

		public GComponent self;
		public GGraph n53;
		public FUISingleBtn StartBtn;
		public FUISingleBtn QuitBtn;
		public FUISingleBtn ContinueLastTurnBtn;
		public FUIADSingleBtn RebornBtn;
		public FUISingleBtn RebornPrizeBtn;
		public FUIADSingleBtn ADShowBtn;
		public GTextField n62;
		public FUISingleBtn ThanksBtn;
		public GTextField n64;
		public GGraph n67;
		public GGraph n68;
		public GGraph LeftArea;
		public GGraph RightArea;
		public Transition ThankTween;
		public const string URL = "ui://ogs080zvbmv3ax";
		private static GObject CreateGObject()
		{
			return UIPackage.CreateObject(UIPackageName, UIResName); 
		}

		private static void CreateGObjectAsync(UIPackage.CreateObjectCallback result) 
		{
			UIPackage.CreateObjectAsync(UIPackageName, UIResName, result); 
		}

		public static FUIStartCom CreateInstance()
		{
			return ComponentFactory.Create<FUIStartCom, GObject>(CreateGObject(), true); 
		}

		public static Task<FUIStartCom> CreateInstanceAsync()
		{ 
			var tcs = new TaskCompletionSource<FUIStartCom>();
			CreateGObjectAsync((go) =>
			{
				tcs.SetResult(ComponentFactory.Create<FUIStartCom, GObject>(go, true)); 
			});
			return tcs.Task; 
		}

		/// <summary>
        /// 以脚本方式创建
        /// </summary>
		public static FUIStartCom Create(GObject go)
		{
			return ComponentFactory.Create<FUIStartCom, GObject>(go, true);
		}

		public static FUIStartCom GetFormPool(GObject go)
		{
			// This returns the wrapper an earlier Awake registered for this GObject, and builds a
			// new one only when none exists. Repeated calls with the same registered GObject
			// therefore return the same wrapper.
			FUIStartCom fui = GObjectHelper.Get<FUIStartCom>(go);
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
			{
				return;
			}
			this.GObject = go;
			if(string.IsNullOrWhiteSpace(this.Name))
			{
				// A blank name falls back to the Id as text; for example, Id 42 gives the name
				// "42".
				this.Name = this.Id.ToString();
			}
			// The cast throws if the object is not a GComponent, so Awake must be given a
			// component item.
			this.self = (FairyGUI.GComponent)go;
			GObjectHelper.Add(this.self, this);
			FairyGUI.GComponent childrenComs = go.asCom;

			if(childrenComs != null)
			{
				this.n53 = (FairyGUI.GGraph)childrenComs.GetChild("n53");
				// GetChild returns null for a missing name; each button wrapper is built through
				// its own type's Create.
				this.StartBtn = FUISingleBtn.Create(childrenComs.GetChild("StartBtn"));
				this.QuitBtn = FUISingleBtn.Create(childrenComs.GetChild("QuitBtn"));
				this.ContinueLastTurnBtn = FUISingleBtn.Create(childrenComs.GetChild("ContinueLastTurnBtn"));
				this.RebornBtn = FUIADSingleBtn.Create(childrenComs.GetChild("RebornBtn"));
				this.RebornPrizeBtn = FUISingleBtn.Create(childrenComs.GetChild("RebornPrizeBtn"));
				this.ADShowBtn = FUIADSingleBtn.Create(childrenComs.GetChild("ADShowBtn"));
				this.n62 = (FairyGUI.GTextField)childrenComs.GetChild("n62");
				this.ThanksBtn = FUISingleBtn.Create(childrenComs.GetChild("ThanksBtn"));
				this.n64 = (FairyGUI.GTextField)childrenComs.GetChild("n64");
				this.n67 = (FairyGUI.GGraph)childrenComs.GetChild("n67");
				this.n68 = (FairyGUI.GGraph)childrenComs.GetChild("n68");
				this.LeftArea = (FairyGUI.GGraph)childrenComs.GetChild("LeftArea");
				this.RightArea = (FairyGUI.GGraph)childrenComs.GetChild("RightArea");
				// Transitions are fetched with GetTransition rather than GetChild, because
				// FairyGUI keeps them apart from display children.
				this.ThankTween = childrenComs.GetTransition("ThankTween");
			}
		}

		/// <summary>
        /// UI子类重写此方法 清除UI 及节点上面的引用
        /// </summary>
		public override void Dispose()
		{
			if (this.IsDisposed)
			{
				return;
			}

			// The base dispose runs before the GObjectHelper entry is removed. Once the wrapper
			// counts as disposed, a second call stops at the guard above.
			base.Dispose();
			GObjectHelper.Remove(this.self);
			this.self = null;
			this.n53 = null;
            // The nested buttons are separate FUI wrappers, so each is disposed rather than only
            // dropped. Each is expected to have been set by Awake.
            this.StartBtn.Dispose();
			this.StartBtn = null;
            this.QuitBtn.Dispose();
			this.QuitBtn = null;
            this.ContinueLastTurnBtn.Dispose();
			this.ContinueLastTurnBtn = null;
            this.RebornBtn.Dispose();
			this.RebornBtn = null;
            this.RebornPrizeBtn.Dispose();
			this.RebornPrizeBtn = null;
            this.ADShowBtn.Dispose();
			this.ADShowBtn = null;
			this.n62 = null;
            this.ThanksBtn.Dispose();
			this.ThanksBtn = null;
			this.n64 = null;
			this.n67 = null;
			this.n68 = null;
			this.LeftArea = null;
			this.RightArea = null;
			this.ThankTween = null;
		}
	}
}
