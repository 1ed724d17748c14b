/** This is an automatically generated class by FairyGUI. Please do not modify it. **/

namespace ETHotfix.HotFixPack
{
	/// <summary>
	/// Wraps the FairyGUI component GMToolCom from the HotFixPack package. A GObject is adopted
	/// through one of the static creators, Awake binds each named controller, child and nested
	/// wrapper to a field, and Dispose releases them again.
	/// </summary>
	public sealed class FUIGMToolCom : FUI
	{
		/// <summary>
		/// UIPackageName and UIResName together are the key that both CreateGObject variants pass
		/// to UIPackage, so they must match the package and resource names in the published
		/// FairyGUI data.
		/// </summary>
		public const string UIPackageName = "HotFixPack";
		public const string UIResName = "GMToolCom";
		/// <summary>
		/// Holds the root GObject cast to GComponent in Awake; Dispose passes it to
		/// GObjectHelper.Remove before clearing it.
		/// </summary>
		public FairyGUI.GComponent self;
		public FairyGUI.Controller ProcessCtrl;
		public FairyGUI.GGraph n95;
		/// <summary>
		/// Each FUISingleBtn and FUIWaveIndexSlider field is a nested wrapper created in Awake and
		/// disposed along with this one, whereas plain FairyGUI fields such as n95 or n94 are only
		/// set to null.
		/// </summary>
		public FUISingleBtn AddHP;
		public FUISingleBtn SubHP;
		public FUISingleBtn AddMaxHP;
		public FUISingleBtn SubMaxHP;
		public FUISingleBtn AddDamage;
		public FUISingleBtn SubDamage;
		public FUISingleBtn AddSpeed;
		public FUISingleBtn SubSpeed;
		public FUISingleBtn AddCriticalP;
		public FUISingleBtn SubCriticalP;
		public FUISingleBtn AddCriticalD;
		public FUISingleBtn SubCriticalD;
		public FUISingleBtn AddGold;
		public FUISingleBtn PauseMonsterBtn;
		public FUISingleBtn ContinueMonsterBtn;
		public FUISingleBtn SkillModifyBtn;
		public FUISingleBtn ClearRecordBtn;
		public FairyGUI.GTextField n94;
		public FairyGUI.GTextField n98;
		public FairyGUI.GTextField n101;
		public FairyGUI.GTextField n104;
		public FairyGUI.GTextField n107;
		public FairyGUI.GTextField n110;
		public FUIWaveIndexSlider WaveIndexSlider;
		public FUISingleBtn SetWaveIndexBtn;
		public FUIWaveIndexSlider SkillLevelSlider;
		public const string URL = "ui://ogs080zvx8yib5";
		private static FairyGUI.GObject CreateGObject()
		{
			return FairyGUI.UIPackage.CreateObject(UIPackageName, UIResName);
		}
		
		/// <summary>
		/// Same lookup as CreateGObject, but FairyGUI delivers the object later through the
		/// callback instead of returning it.
		/// </summary>
		private static void CreateGObjectAsync(FairyGUI.UIPackage.CreateObjectCallback result)
		{
			FairyGUI.UIPackage.CreateObjectAsync(UIPackageName, UIResName, result);
		}
		
		public static FUIGMToolCom CreateInstance()
		{
			return ComponentFactory.Create<FUIGMToolCom, FairyGUI.GObject>(CreateGObject(), true);
		}
		
		/// <summary>
		/// Turns the callback into a Task: the task stays pending until FairyGUI runs the callback,
		/// and then it completes with the wrapper built around the delivered object.
		/// </summary>
		public static System.Threading.Tasks.Task<FUIGMToolCom> CreateInstanceAsync()
		{
			System.Threading.Tasks.TaskCompletionSource<FUIGMToolCom> tcs = new System.Threading.Tasks.TaskCompletionSource<FUIGMToolCom>();
			CreateGObjectAsync((go)=>
			{
				tcs.SetResult(ComponentFactory.Create<FUIGMToolCom, FairyGUI.GObject>(go, true));
			});
			return tcs.Task;
		}
		
		public static FUIGMToolCom Create(FairyGUI.GObject go)
		{
			return ComponentFactory.Create<FUIGMToolCom, FairyGUI.GObject>(go, true);
		}
		
		/// <summary>
		/// Reuses the wrapper that GObjectHelper already holds for go and creates a new one only
		/// when none is found; either way the returned wrapper is flagged isFromFGUIPool.
		/// </summary>
		public static FUIGMToolCom GetFormPool(FairyGUI.GObject go)
		{
			FUIGMToolCom c = GObjectHelper.Get<FUIGMToolCom>(go);
			if (c == null)
			{
				c = Create(go);
			}
			c.isFromFGUIPool = true;
			return c;
		}
		
		/// <summary>
		/// Binds this wrapper to go. A null go returns at once, so GObject, self and every child
		/// field stay unset.
		/// </summary>
		public void Awake(FairyGUI.GObject go)
		{
			if (go == null)
			{
				return;
			}
			
			GObject = go;
			// A blank or whitespace name falls back to the Id as text, so a wrapper with Id 42 is
			// named "42".
			if (string.IsNullOrWhiteSpace(Name))
			{
				Name = Id.ToString();
			}
			
			// 可选: 使用GObjectHelper存储this到 GObject对象中
			// 1. 优势, 可以快速的通过GObject对象获取本对象
			// 2. 劣势, GObject对象不会自动dispose, 会导致本对象不会释放
			// 3. 建议: 仅在必要时才使用.
			
			self = (FairyGUI.GComponent)go;
			
			// This registration is what lets GetFormPool find this wrapper from its GObject later,
			// and Dispose removes it again.
			GObjectHelper.Add(self, this);
			// 查找子对象.
			FairyGUI.GComponent com = go.asCom;
			// Children are resolved by the names given in the FairyGUI editor, so renaming a child
			// there requires the matching string here to change as well.
			if (com != null)
			{
				this.ProcessCtrl = com.GetController("ProcessCtrl");
				this.n95 = (FairyGUI.GGraph)com.GetChild("n95");
				this.AddHP = FUISingleBtn.Create(com.GetChild("AddHP"));
				this.SubHP = FUISingleBtn.Create(com.GetChild("SubHP"));
				this.AddMaxHP = FUISingleBtn.Create(com.GetChild("AddMaxHP"));
				this.SubMaxHP = FUISingleBtn.Create(com.GetChild("SubMaxHP"));
				this.AddDamage = FUISingleBtn.Create(com.GetChild("AddDamage"));
				this.SubDamage = FUISingleBtn.Create(com.GetChild("SubDamage"));
				this.AddSpeed = FUISingleBtn.Create(com.GetChild("AddSpeed"));
				this.SubSpeed = FUISingleBtn.Create(com.GetChild("SubSpeed"));
				this.AddCriticalP = FUISingleBtn.Create(com.GetChild("AddCriticalP"));
				this.SubCriticalP = FUISingleBtn.Create(com.GetChild("SubCriticalP"));
				this.AddCriticalD = FUISingleBtn.Create(com.GetChild("AddCriticalD"));
				this.SubCriticalD = FUISingleBtn.Create(com.GetChild("SubCriticalD"));
				this.AddGold = FUISingleBtn.Create(com.GetChild("AddGold"));
				this.PauseMonsterBtn = FUISingleBtn.Create(com.GetChild("PauseMonsterBtn"));
				this.ContinueMonsterBtn = FUISingleBtn.Create(com.GetChild("ContinueMonsterBtn"));
				this.SkillModifyBtn = FUISingleBtn.Create(com.GetChild("SkillModifyBtn"));
				this.ClearRecordBtn = FUISingleBtn.Create(com.GetChild("ClearRecordBtn"));
				this.n94 = (FairyGUI.GTextField)com.GetChild("n94");
				this.n98 = (FairyGUI.GTextField)com.GetChild("n98");
				this.n101 = (FairyGUI.GTextField)com.GetChild("n101");
				this.n104 = (FairyGUI.GTextField)com.GetChild("n104");
				this.n107 = (FairyGUI.GTextField)com.GetChild("n107");
				this.n110 = (FairyGUI.GTextField)com.GetChild("n110");
				this.WaveIndexSlider = FUIWaveIndexSlider.Create(com.GetChild("WaveIndexSlider"));
				this.SetWaveIndexBtn = FUISingleBtn.Create(com.GetChild("SetWaveIndexBtn"));
				this.SkillLevelSlider = FUIWaveIndexSlider.Create(com.GetChild("SkillLevelSlider"));
			}
		}
		
		/// <summary>
		/// The IsDisposed guard turns a second call into a no-op, so nested wrappers are not
		/// disposed twice.
		/// </summary>
		public override void Dispose()
		{
			if (IsDisposed)
			{
				return;
			}
			base.Dispose();
			
			// This must run before self is set to null, because self is the key that GObjectHelper
			// uses to find the registration.
			GObjectHelper.Remove(self);
			this.self = null;
			this.ProcessCtrl = null;
			this.n95 = null;
			this.AddHP.Dispose();
			this.AddHP = null;
			this.SubHP.Dispose();
			this.SubHP = null;
			this.AddMaxHP.Dispose();
			this.AddMaxHP = null;
			this.SubMaxHP.Dispose();
			this.SubMaxHP = null;
			this.AddDamage.Dispose();
			this.AddDamage = null;
			this.SubDamage.Dispose();
			this.SubDamage = null;
			this.AddSpeed.Dispose();
			this.AddSpeed = null;
			this.SubSpeed.Dispose();
			this.SubSpeed = null;
			this.AddCriticalP.Dispose();
			this.AddCriticalP = null;
			this.SubCriticalP.Dispose();
			this.SubCriticalP = null;
			this.AddCriticalD.Dispose();
			this.AddCriticalD = null;
			this.SubCriticalD.Dispose();
			this.SubCriticalD = null;
			this.AddGold.Dispose();
			this.AddGold = null;
			this.PauseMonsterBtn.Dispose();
			this.PauseMonsterBtn = null;
			this.ContinueMonsterBtn.Dispose();
			this.ContinueMonsterBtn = null;
			this.SkillModifyBtn.Dispose();
			this.SkillModifyBtn = null;
			this.ClearRecordBtn.Dispose();
			this.ClearRecordBtn = null;
			this.n94 = null;
			this.n98 = null;
			this.n101 = null;
			this.n104 = null;
			this.n107 = null;
			this.n110 = null;
			this.WaveIndexSlider.Dispose();
			this.WaveIndexSlider = null;
			this.SetWaveIndexBtn.Dispose();
			this.SetWaveIndexBtn = null;
			this.SkillLevelSlider.Dispose();
			this.SkillLevelSlider = null;
		}
	}
}
