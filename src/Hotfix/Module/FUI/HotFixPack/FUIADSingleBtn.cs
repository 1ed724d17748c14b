/*
 * Wraps a FairyGUI button from HotFixPack in an ET component. The awake system passes the created
 * GObject to Awake, which stores it, registers this wrapper on it through GObjectHelper, and finds
 * the controller and children by name. Instances are made by creating the resource synchronously
 * or asynchronously, or by wrapping an existing GObject. GetFormPool reuses a wrapper already
 * registered on that object, and Dispose unregisters it and drops the references.
 */
namespace ETHotfix.HotFixPack
{
	
	[ETModel.ObjectSystemAttribute]
	public class FUIADSingleBtnAwakeSystem : AwakeSystem<FUIADSingleBtn, FairyGUI.GObject>
	{
		public override void Awake(FUIADSingleBtn self, FairyGUI.GObject go)
		{
				self.Awake(go);
		}
	}
	
	/** This is an automatically generated class by FairyGUI. Please do not modify it. **/

	public sealed class FUIADSingleBtn : FUI
	{
		public const string UIPackageName = "HotFixPack";
		public const string UIResName = "ADSingleBtn";
		public FairyGUI.GButton self;
		public FairyGUI.Controller button;
		public FairyGUI.GImage bg;
		public FairyGUI.GImage ADIcon;
		public FairyGUI.GTextField title;
		public const string URL = "ui://ogs080zvjv6pat";
		private static FairyGUI.GObject CreateGObject()
		{
			return FairyGUI.UIPackage.CreateObject(UIPackageName, UIResName);
		}
		
		private static void CreateGObjectAsync(FairyGUI.UIPackage.CreateObjectCallback result)
		{
			FairyGUI.UIPackage.CreateObjectAsync(UIPackageName, UIResName, result);
		}
		
		public static FUIADSingleBtn CreateInstance()
		{
			return ComponentFactory.Create<FUIADSingleBtn, FairyGUI.GObject>(CreateGObject(), true);
		}
		
		public static System.Threading.Tasks.Task<FUIADSingleBtn> CreateInstanceAsync()
		{
			System.Threading.Tasks.TaskCompletionSource<FUIADSingleBtn> tcs = new System.Threading.Tasks.TaskCompletionSource<FUIADSingleBtn>();
			CreateGObjectAsync((go)=>
			{
				// The task completes inside FairyGUI's callback, once the object exists.
				tcs.SetResult(ComponentFactory.Create<FUIADSingleBtn, FairyGUI.GObject>(go, true));
			});
			return tcs.Task;
		}
		
		public static FUIADSingleBtn Create(FairyGUI.GObject go)
		{
			return ComponentFactory.Create<FUIADSingleBtn, FairyGUI.GObject>(go, true);
		}
		
		public static FUIADSingleBtn GetFormPool(FairyGUI.GObject go)
		{
			FUIADSingleBtn c = GObjectHelper.Get<FUIADSingleBtn>(go);
			if (c == null)
			{
				c = Create(go);
			}
			// The flag is set both for a reused wrapper and for a new one.
			c.isFromFGUIPool = true;
			return c;
		}
		
		public void Awake(FairyGUI.GObject go)
		{
			// With a null object the wrapper stays unbound, and all its fields stay null.
			if (go == null)
			{
				return;
			}
			
			GObject = go;
			if (string.IsNullOrWhiteSpace(Name))
			{
				// The entity Id becomes the name when none has been set.
				Name = Id.ToString();
			}
			
			// 可选: 使用GObjectHelper存储this到 GObject对象中
			// 1. 优势, 可以快速的通过GObject对象获取本对象
			// 2. 劣势, GObject对象不会自动dispose, 会导致本对象不会释放
			// 3. 建议: 仅在必要时才使用.
			
			self = (FairyGUI.GButton)go;
			
			// This registration is what lets GetFormPool find the wrapper from its GObject. The
			// Remove in Dispose undoes it, since the GObject would otherwise keep this wrapper
			// reachable.
			GObjectHelper.Add(self, this);
			// 查找子对象.
			FairyGUI.GComponent com = go.asCom;
			if (com != null)
			{
				this.button = com.GetController("button");
				// A missing child gives null. A child of another type makes the cast throw.
				this.bg = (FairyGUI.GImage)com.GetChild("bg");
				this.ADIcon = (FairyGUI.GImage)com.GetChild("ADIcon");
				this.title = (FairyGUI.GTextField)com.GetChild("title");
			}
		}
		
		public override void Dispose()
		{
			// The guard makes repeated Dispose calls do nothing.
			if (IsDisposed)
			{
				return;
			}
			base.Dispose();
			
			GObjectHelper.Remove(self);
			this.self = null;
			this.button = null;
			this.bg = null;
			this.ADIcon = null;
			this.title = null;
		}
	}
}
