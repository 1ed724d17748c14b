/*
 * Wraps the FairyGUI MaskCom component from HotFixPack, whose only bound child is the graph n110.
 * The AwakeSystem forwards the GObject to Awake, which registers the wrapper with GObjectHelper
 * and fetches n110 by name. Dispose unregisters the wrapper and clears both references.
 * FUIMainPanel builds one of these for its XinshowMaskCom child through Create.
 */
namespace ETHotfix.HotFixPack
{
	
	[ETModel.ObjectSystemAttribute]
	public class FUIMaskComAwakeSystem : AwakeSystem<FUIMaskCom, FairyGUI.GObject>
	{
		public override void Awake(FUIMaskCom self, FairyGUI.GObject go)
		{
				self.Awake(go);
		}
	}
	
	/** This is an automatically generated class by FairyGUI. Please do not modify it. **/

	public sealed class FUIMaskCom : FUI
	{
		public const string UIPackageName = "HotFixPack";
		public const string UIResName = "MaskCom";
		public FairyGUI.GComponent self;
		public FairyGUI.GGraph n110;
		public const string URL = "ui://ogs080zvllgcbm";
		private static FairyGUI.GObject CreateGObject()
		{
			return FairyGUI.UIPackage.CreateObject(UIPackageName, UIResName);
		}
		
		private static void CreateGObjectAsync(FairyGUI.UIPackage.CreateObjectCallback result)
		{
			FairyGUI.UIPackage.CreateObjectAsync(UIPackageName, UIResName, result);
		}
		
		public static FUIMaskCom CreateInstance()
		{
			return ComponentFactory.Create<FUIMaskCom, FairyGUI.GObject>(CreateGObject(), true);
		}
		
		public static System.Threading.Tasks.Task<FUIMaskCom> CreateInstanceAsync()
		{
			System.Threading.Tasks.TaskCompletionSource<FUIMaskCom> tcs = new System.Threading.Tasks.TaskCompletionSource<FUIMaskCom>();
			CreateGObjectAsync((go)=>
			{
				tcs.SetResult(ComponentFactory.Create<FUIMaskCom, FairyGUI.GObject>(go, true));
			});
			return tcs.Task;
		}
		
		public static FUIMaskCom Create(FairyGUI.GObject go)
		{
			return ComponentFactory.Create<FUIMaskCom, FairyGUI.GObject>(go, true);
		}
		
		/// <summary>
		/// Returns the wrapper that GObjectHelper already holds for go, creating one only when none
		/// exists, and flags it isFromFGUIPool.
		/// </summary>
		public static FUIMaskCom GetFormPool(FairyGUI.GObject go)
		{
			FUIMaskCom c = GObjectHelper.Get<FUIMaskCom>(go);
			if (c == null)
			{
				c = Create(go);
			}
			c.isFromFGUIPool = true;
			return c;
		}
		
		/// <summary>
		/// A null go returns at once. Otherwise the root is cast to GComponent, registered, and its
		/// child n110 is resolved.
		/// </summary>
		public void Awake(FairyGUI.GObject go)
		{
			if (go == null)
			{
				return;
			}
			
			GObject = go;
			if (string.IsNullOrWhiteSpace(Name))
			{
				Name = Id.ToString();
			}
			
			// 可选: 使用GObjectHelper存储this到 GObject对象中
			// 1. 优势, 可以快速的通过GObject对象获取本对象
			// 2. 劣势, GObject对象不会自动dispose, 会导致本对象不会释放
			// 3. 建议: 仅在必要时才使用.
			
			self = (FairyGUI.GComponent)go;
			
			GObjectHelper.Add(self, this);
			// 查找子对象.
			FairyGUI.GComponent com = go.asCom;
			if (com != null)
			{
				this.n110 = (FairyGUI.GGraph)com.GetChild("n110");
			}
		}
		
		/// <summary>
		/// Because of the IsDisposed guard, a second call does nothing. Unregistering uses self
		/// before it is cleared.
		/// </summary>
		public override void Dispose()
		{
			if (IsDisposed)
			{
				return;
			}
			base.Dispose();
			
			GObjectHelper.Remove(self);
			this.self = null;
			this.n110 = null;
		}
	}
}
