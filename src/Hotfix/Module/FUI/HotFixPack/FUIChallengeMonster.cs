/*
 * Wraps a FairyGUI button object from the HotFixPack package as an ECS component, caching typed
 * references to its "button" controller, its image, its text fields and a nested blood-progress
 * wrapper. The static factories either build a new GObject or take one from the caller.
 * GetFormPool first looks for a wrapper already registered for that GObject. Awake registers the
 * wrapper with GObjectHelper under its GObject, and Dispose removes that registration and releases
 * the nested wrapper.
 */
namespace ETHotfix.HotFixPack
{
	public sealed class FUIChallengeMonster : FUI
	{
		public const string UIPackageName = "HotFixPack";
		public const string UIResName = "ChallengeMonster";
		
		public FairyGUI.GButton self;
		public FairyGUI.Controller button;
		public FairyGUI.GImage ColorBg;
		public FUIBloodProgress Blood;
		public FairyGUI.GTextField LevelText;
		public FairyGUI.GTextField MonsterNameText;
		public FairyGUI.GTextField PropertyTip;
		public const string URL = "ui://ogs080zvodr4bc";

		private static FairyGUI.GObject CreateGObject()
		{
			return FairyGUI.UIPackage.CreateObject(UIPackageName, UIResName);
		}

		private static void CreateGObjectAsync(FairyGUI.UIPackage.CreateObjectCallback result)
		{
			 FairyGUI.UIPackage.CreateObjectAsync(UIPackageName, UIResName, result);
		}

		/// <summary>
		/// body不池化,每次都是从FGUI框架的缓存池里面取或new，删除时直接删除缓存中的
		/// </summary>
		public static FUIChallengeMonster CreateInstance()
		{
			return ComponentFactory.Create<FUIChallengeMonster, FairyGUI.GObject>(CreateGObject());
		}
		
		/// <summary>
		/// body不池化,每次都是从FGUI框架的缓存池里面取或new，删除时直接删除缓存中的
		/// </summary>
		public static System.Threading.Tasks.Task<FUIChallengeMonster> CreateInstanceAsync()
		{
			System.Threading.Tasks.TaskCompletionSource<FUIChallengeMonster> tcs = new System.Threading.Tasks.TaskCompletionSource<FUIChallengeMonster>();
			// The task completes only when FairyGUI invokes the callback, and the wrapper is built
			// inside that callback. A second invocation would make SetResult throw, because a
			// TaskCompletionSource can be completed only once.
			CreateGObjectAsync(go => { tcs.SetResult(ComponentFactory.Create<FUIChallengeMonster, FairyGUI.GObject>(go));});
			return tcs.Task;
		}
		
		/// <summary>
		/// body池化，需要自己将body放进池中管理
		/// </summary>
		public static FUIChallengeMonster Create(FairyGUI.GObject go)
		{
			return ComponentFactory.Create<FUIChallengeMonster, FairyGUI.GObject>(go);
		}

		/// <summary>
		/// Returns the wrapper already registered for go, or builds one if none is, so repeated
		/// calls with the same GObject yield the same component. Either way the instance is flagged
		/// as coming from the FairyGUI pool.
		/// </summary>
		public static FUIChallengeMonster GetFormPool(FairyGUI.GObject go)
		{
			FUIChallengeMonster ui = GObjectHelper.Get<FUIChallengeMonster>(go);
			if (ui == null)
			{
				ui = FUIChallengeMonster.Create(go);
			}
			ui.isFromFGUIPool = true;
			return ui;
		}
		
		public void Awake(FairyGUI.GObject go)
		{
			// A null go leaves every field unset and skips registration.
			if(go == null)
			{
				return;
			}
			
			GObject = go;
			// Keeps a name given before Awake; otherwise it falls back to the Id, so Id 42 gives
			// the name "42".
			if(string.IsNullOrWhiteSpace(this.Name))
			{
				this.Name = this.Id.ToString(); // Awake中的GObject是这个特别创建出来的FUI对象上挂载的，而不是游戏全局对象，因此这些名字都叫self
			}
			
			// This is a direct cast, so a GObject that is not a GButton throws
			// InvalidCastException here, before anything is registered.
			self = (FairyGUI.GButton)go; // 挂载游戏全局GObject方便访问
			// GetFormPool reads this mapping back, and Dispose removes it.
			GObjectHelper.Add(self, this);
			
			FairyGUI.GComponent com = go.asCom;
			// The controller and children are read only when go is a component. GetChild yields
			// null for a missing name, and the casts below pass that null through.
			if (com != null)
			{
								button = com.GetController("button");
				ColorBg = (FairyGUI.GImage)com.GetChild("ColorBg");
				Blood = FUIBloodProgress.Create(com.GetChild("Blood"));
				LevelText = (FairyGUI.GTextField)com.GetChild("LevelText");
				MonsterNameText = (FairyGUI.GTextField)com.GetChild("MonsterNameText");
				PropertyTip = (FairyGUI.GTextField)com.GetChild("PropertyTip");
							}
		}

		public override void Dispose()
		{
			// Repeat calls return here, so the teardown below runs once.
			if(this.IsDisposed)
			{
				return;
			}
			
			base.Dispose();

			GObjectHelper.Remove(self);
			self = null;
						button = null;
			ColorBg = null;
			// Blood was created by this wrapper in Awake, so it is disposed here and not just
			// dropped.
			Blood.Dispose();
			Blood = null;
			LevelText = null;
			MonsterNameText = null;
			PropertyTip = null;
					}
	}
}
