/*
 * Wraps the grip of the wave index slider, a FairyGUI button, in an ETHotfix FUI object.
 * FUIWaveIndexSlider.Awake builds it from an existing child through Create; CreateInstance and
 * CreateInstanceAsync build it stand-alone. The awake system hands the GObject to Awake, which
 * registers the wrapper with GObjectHelper and fetches the button controller and the three graph
 * children. Dispose, which the slider's Dispose calls, removes the registration and clears the
 * fields.
 */
using FairyGUI;
using System.Threading.Tasks;
using UnityEngine;

namespace ETHotfix.HotFixPack
{
	[ETModel.ObjectSystemAttribute]
	public class FUIWaveIndexSlider_gripAwakeSystem: AwakeSystem<FUIWaveIndexSlider_grip, FairyGUI.GObject>
	{
		public override void Awake(FUIWaveIndexSlider_grip self, FairyGUI.GObject go)
		{
			self.Awake(go);
        }
		
    }

	public sealed class FUIWaveIndexSlider_grip: FUI
	{
		public const string UIPackageName = "HotFixPack";
		public const string UIResName = "WaveIndexSlider_grip";

		public GButton self;
		/// <summary>
		/// This is the controller named button, which FairyGUI buttons switch between visual states
		/// such as up and down.
		/// </summary>
		public Controller button;
		public GGraph n0;
		public GGraph n1;
		public GGraph n2;
		public const string URL = "ui://ogs080zvgjchbh";
		private static GObject CreateGObject()
		{
			return UIPackage.CreateObject(UIPackageName, UIResName); 
		}

		private static void CreateGObjectAsync(UIPackage.CreateObjectCallback result) 
		{
			UIPackage.CreateObjectAsync(UIPackageName, UIResName, result); 
		}

		public static FUIWaveIndexSlider_grip CreateInstance()
		{
			return ComponentFactory.Create<FUIWaveIndexSlider_grip, GObject>(CreateGObject(), true); 
		}

		public static Task<FUIWaveIndexSlider_grip> CreateInstanceAsync()
		{ 
			var tcs = new TaskCompletionSource<FUIWaveIndexSlider_grip>();
			CreateGObjectAsync((go) =>
			{
				tcs.SetResult(ComponentFactory.Create<FUIWaveIndexSlider_grip, GObject>(go, true)); 
			});
			return tcs.Task; 
		}

		/// <summary>
        /// 以脚本方式创建
        /// </summary>
		public static FUIWaveIndexSlider_grip Create(GObject go)
		{
			return ComponentFactory.Create<FUIWaveIndexSlider_grip, GObject>(go, true);
		}

		public static FUIWaveIndexSlider_grip GetFormPool(GObject go)
		{
			// This returns the wrapper Awake registered for this GObject when there is one, such
			// as a grip built by FUIWaveIndexSlider.Awake, so that wrapper is reused rather than
			// duplicated.
			FUIWaveIndexSlider_grip fui = GObjectHelper.Get<FUIWaveIndexSlider_grip>(go);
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
				this.Name = this.Id.ToString();
			}
			// This throws if the object is not a button, so the slider's child named grip must be
			// a button item.
			this.self = (FairyGUI.GButton)go;
			GObjectHelper.Add(this.self, this);
			FairyGUI.GComponent childrenComs = go.asCom;

			if(childrenComs != null)
			{
				this.button = childrenComs.GetController("button");
				this.n0 = (FairyGUI.GGraph)childrenComs.GetChild("n0");
				this.n1 = (FairyGUI.GGraph)childrenComs.GetChild("n1");
				this.n2 = (FairyGUI.GGraph)childrenComs.GetChild("n2");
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

			base.Dispose();
			GObjectHelper.Remove(this.self);
			this.self = null;
			this.button = null;
			this.n0 = null;
			this.n1 = null;
			this.n2 = null;
		}
	}
}
