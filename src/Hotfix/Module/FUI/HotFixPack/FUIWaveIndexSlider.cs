/*
 * Wraps the HotFixPack WaveIndexSlider item, a FairyGUI slider, in an ETHotfix FUI object whose
 * grip child gets its own FUI wrapper. The awake system passes the GObject to Awake. Awake stores
 * and casts it, registers the wrapper with GObjectHelper, then fetches the children and builds the
 * grip wrapper through FUIWaveIndexSlider_grip.Create. Dispose unregisters the slider, disposes
 * the grip wrapper and clears all references.
 */
using FairyGUI;
using System.Threading.Tasks;
using UnityEngine;

namespace ETHotfix.HotFixPack
{
	[ETModel.ObjectSystemAttribute]
	public class FUIWaveIndexSliderAwakeSystem: AwakeSystem<FUIWaveIndexSlider, FairyGUI.GObject>
	{
		public override void Awake(FUIWaveIndexSlider self, FairyGUI.GObject go)
		{
			self.Awake(go);
        }
		
    }

	public sealed class FUIWaveIndexSlider: FUI
	{
		public const string UIPackageName = "HotFixPack";
		public const string UIResName = "WaveIndexSlider";

		public GSlider self;
		public GGraph n0;
		public GGraph bar_v;
		/// <summary>
		/// This is a nested wrapper around the grip button. Its own Awake gives it a separate
		/// GObjectHelper entry, so it is disposed together with this slider.
		/// </summary>
		public FUIWaveIndexSlider_grip grip;
		public GTextField title;
		public const string URL = "ui://ogs080zvgjchbi";
		private static GObject CreateGObject()
		{
			return UIPackage.CreateObject(UIPackageName, UIResName); 
		}

		private static void CreateGObjectAsync(UIPackage.CreateObjectCallback result) 
		{
			UIPackage.CreateObjectAsync(UIPackageName, UIResName, result); 
		}

		public static FUIWaveIndexSlider CreateInstance()
		{
			return ComponentFactory.Create<FUIWaveIndexSlider, GObject>(CreateGObject(), true); 
		}

		public static Task<FUIWaveIndexSlider> CreateInstanceAsync()
		{ 
			var tcs = new TaskCompletionSource<FUIWaveIndexSlider>();
			CreateGObjectAsync((go) =>
			{
				tcs.SetResult(ComponentFactory.Create<FUIWaveIndexSlider, GObject>(go, true)); 
			});
			return tcs.Task; 
		}

		/// <summary>
        /// 以脚本方式创建
        /// </summary>
		public static FUIWaveIndexSlider Create(GObject go)
		{
			return ComponentFactory.Create<FUIWaveIndexSlider, GObject>(go, true);
		}

		public static FUIWaveIndexSlider GetFormPool(GObject go)
		{
			FUIWaveIndexSlider fui = GObjectHelper.Get<FUIWaveIndexSlider>(go);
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
			this.self = (FairyGUI.GSlider)go;
			GObjectHelper.Add(this.self, this);
			FairyGUI.GComponent childrenComs = go.asCom;

			if(childrenComs != null)
			{
				this.n0 = (FairyGUI.GGraph)childrenComs.GetChild("n0");
				// The slider finds its vertical bar and its grip through children named bar_v and
				// grip, so these names must match the package item.
				this.bar_v = (FairyGUI.GGraph)childrenComs.GetChild("bar_v");
				this.grip = FUIWaveIndexSlider_grip.Create(childrenComs.GetChild("grip"));
				this.title = (FairyGUI.GTextField)childrenComs.GetChild("title");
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
			this.n0 = null;
			this.bar_v = null;
            // Disposing the grip wrapper removes its own GObjectHelper entry, which clearing the
            // field alone would leave in place.
            this.grip.Dispose();
			this.grip = null;
			this.title = null;
		}
	}
}
