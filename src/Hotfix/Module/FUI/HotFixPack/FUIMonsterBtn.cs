/*
 * Wraps the FairyGUI MonsterBtn button from HotFixPack and exposes its button controller, its
 * background image, its level, name and property text fields, and a nested FUIBloodProgress
 * wrapper named Blood. Unlike the component wrappers, it casts its root to GButton, so the GObject
 * passed to Awake must be a button. Awake registers the wrapper with GObjectHelper and binds the
 * children by name. Dispose unregisters it, disposes Blood and sets the other references to null.
 */
namespace ETHotfix.HotFixPack
{
	
	[ETModel.ObjectSystemAttribute]
	public class FUIMonsterBtnAwakeSystem : AwakeSystem<FUIMonsterBtn, FairyGUI.GObject>
	{
		public override void Awake(FUIMonsterBtn self, FairyGUI.GObject go)
		{
				self.Awake(go);
		}
	}
	
	/** This is an automatically generated class by FairyGUI. Please do not modify it. **/

	public sealed class FUIMonsterBtn : FUI
	{
		public const string UIPackageName = "HotFixPack";
		public const string UIResName = "MonsterBtn";
		/// <summary>
		/// Typed as GButton rather than GComponent, because Awake casts the root to a button; a
		/// non-button GObject would fail that cast.
		/// </summary>
		public FairyGUI.GButton self;
		public FairyGUI.Controller button;
		public FairyGUI.GImage ColorBg;
		public FUIBloodProgress Blood;
		public FairyGUI.GTextField LevelText;
		public FairyGUI.GTextField MonsterNameText;
		public FairyGUI.GTextField PropertyTip;
		public const string URL = "ui://ogs080zvetckp";
		private static FairyGUI.GObject CreateGObject()
		{
			return FairyGUI.UIPackage.CreateObject(UIPackageName, UIResName);
		}
		
		private static void CreateGObjectAsync(FairyGUI.UIPackage.CreateObjectCallback result)
		{
			FairyGUI.UIPackage.CreateObjectAsync(UIPackageName, UIResName, result);
		}
		
		public static FUIMonsterBtn CreateInstance()
		{
			return ComponentFactory.Create<FUIMonsterBtn, FairyGUI.GObject>(CreateGObject(), true);
		}
		
		public static System.Threading.Tasks.Task<FUIMonsterBtn> CreateInstanceAsync()
		{
			System.Threading.Tasks.TaskCompletionSource<FUIMonsterBtn> tcs = new System.Threading.Tasks.TaskCompletionSource<FUIMonsterBtn>();
			CreateGObjectAsync((go)=>
			{
				tcs.SetResult(ComponentFactory.Create<FUIMonsterBtn, FairyGUI.GObject>(go, true));
			});
			return tcs.Task;
		}
		
		public static FUIMonsterBtn Create(FairyGUI.GObject go)
		{
			return ComponentFactory.Create<FUIMonsterBtn, FairyGUI.GObject>(go, true);
		}
		
		/// <summary>
		/// Reuses the wrapper registered for go, or creates one when none is registered, and marks
		/// the result isFromFGUIPool.
		/// </summary>
		public static FUIMonsterBtn GetFormPool(FairyGUI.GObject go)
		{
			FUIMonsterBtn c = GObjectHelper.Get<FUIMonsterBtn>(go);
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
			
			self = (FairyGUI.GButton)go;
			
			GObjectHelper.Add(self, this);
			// 查找子对象.
			FairyGUI.GComponent com = go.asCom;
			if (com != null)
			{
				this.button = com.GetController("button");
				this.ColorBg = (FairyGUI.GImage)com.GetChild("ColorBg");
				// Blood is the only nested wrapper here, so it is the only child that Dispose
				// disposes rather than just setting to null.
				this.Blood = FUIBloodProgress.Create(com.GetChild("Blood"));
				this.LevelText = (FairyGUI.GTextField)com.GetChild("LevelText");
				this.MonsterNameText = (FairyGUI.GTextField)com.GetChild("MonsterNameText");
				this.PropertyTip = (FairyGUI.GTextField)com.GetChild("PropertyTip");
			}
		}
		
		/// <summary>
		/// The IsDisposed check stops a second call from disposing Blood again.
		/// </summary>
		public override void Dispose()
		{
			if (IsDisposed)
			{
				return;
			}
			base.Dispose();
			
			// This runs while self is still set, because self is the key under which Awake
			// registered this wrapper.
			GObjectHelper.Remove(self);
			this.self = null;
			this.button = null;
			this.ColorBg = null;
			this.Blood.Dispose();
			this.Blood = null;
			this.LevelText = null;
			this.MonsterNameText = null;
			this.PropertyTip = null;
		}
	}
}
