/*
 * Wraps HotFixPack's AreaCom in an ET component, following the same create, awake and pool pattern
 * as the other generated wrappers. Awake also wraps the Pos0 child in its own new FUIMonsterBtn,
 * and this wrapper disposes that child wrapper in its own Dispose.
 */
namespace ETHotfix.HotFixPack
{
	
	[ETModel.ObjectSystemAttribute]
	public class FUIAreaComAwakeSystem : AwakeSystem<FUIAreaCom, FairyGUI.GObject>
	{
		public override void Awake(FUIAreaCom self, FairyGUI.GObject go)
		{
				self.Awake(go);
		}
	}
	
	/** This is an automatically generated class by FairyGUI. Please do not modify it. **/

	public sealed class FUIAreaCom : FUI
	{
		public const string UIPackageName = "HotFixPack";
		public const string UIResName = "AreaCom";
		public FairyGUI.GComponent self;
		public FairyGUI.GGraph n0;
		public FUIMonsterBtn Pos0;
		public const string URL = "ui://ogs080zvdm9sg";
		private static FairyGUI.GObject CreateGObject()
		{
			return FairyGUI.UIPackage.CreateObject(UIPackageName, UIResName);
		}
		
		private static void CreateGObjectAsync(FairyGUI.UIPackage.CreateObjectCallback result)
		{
			FairyGUI.UIPackage.CreateObjectAsync(UIPackageName, UIResName, result);
		}
		
		public static FUIAreaCom CreateInstance()
		{
			return ComponentFactory.Create<FUIAreaCom, FairyGUI.GObject>(CreateGObject(), true);
		}
		
		public static System.Threading.Tasks.Task<FUIAreaCom> CreateInstanceAsync()
		{
			System.Threading.Tasks.TaskCompletionSource<FUIAreaCom> tcs = new System.Threading.Tasks.TaskCompletionSource<FUIAreaCom>();
			CreateGObjectAsync((go)=>
			{
				tcs.SetResult(ComponentFactory.Create<FUIAreaCom, FairyGUI.GObject>(go, true));
			});
			return tcs.Task;
		}
		
		public static FUIAreaCom Create(FairyGUI.GObject go)
		{
			return ComponentFactory.Create<FUIAreaCom, FairyGUI.GObject>(go, true);
		}
		
		public static FUIAreaCom GetFormPool(FairyGUI.GObject go)
		{
			FUIAreaCom c = GObjectHelper.Get<FUIAreaCom>(go);
			if (c == null)
			{
				c = Create(go);
			}
			c.isFromFGUIPool = true;
			return c;
		}
		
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
			
			// Registering here lets GetFormPool find this wrapper from the GObject; Dispose
			// removes the registration.
			GObjectHelper.Add(self, this);
			// 查找子对象.
			FairyGUI.GComponent com = go.asCom;
			if (com != null)
			{
				this.n0 = (FairyGUI.GGraph)com.GetChild("n0");
				// Create always builds a new FUIMonsterBtn wrapper instead of reusing one
				// registered on the child.
				this.Pos0 = FUIMonsterBtn.Create(com.GetChild("Pos0"));
			}
		}
		
		public override void Dispose()
		{
			if (IsDisposed)
			{
				return;
			}
			base.Dispose();
			
			GObjectHelper.Remove(self);
			this.self = null;
			this.n0 = null;
			// The nested wrapper is disposed along with this one because this one created it in
			// Awake.
			this.Pos0.Dispose();
			this.Pos0 = null;
		}
	}
}
