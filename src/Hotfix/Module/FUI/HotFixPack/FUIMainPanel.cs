/*
 * Wraps the FairyGUI MainPanel component of the HotFixPack package so hotfix code can reach its
 * controllers, transitions, text fields, images and nested component wrappers through typed
 * fields. An instance is built around a GObject by CreateInstance, CreateInstanceAsync, Create or
 * GetFormPool, and the AwakeSystem below forwards that GObject to Awake. Awake registers the
 * wrapper with GObjectHelper and resolves every child by name. Dispose reverses this: it
 * unregisters the wrapper, disposes every nested wrapper such as GMCom or BottomCom, and sets the
 * remaining references to null. GObjectHelper is the shared state that links a GObject to its
 * wrapper, so Awake must have run before GetFormPool can return an existing instance instead of
 * creating one.
 */
namespace ETHotfix.HotFixPack
{
	
	/// <summary>
	/// The ObjectSystemAttribute marks this class as an object system. Its only job is to pass the
	/// panel and its GObject on to FUIMainPanel.Awake, where all the binding takes place.
	/// </summary>
	[ETModel.ObjectSystemAttribute]
	public class FUIMainPanelAwakeSystem : AwakeSystem<FUIMainPanel, FairyGUI.GObject>
	{
		public override void Awake(FUIMainPanel self, FairyGUI.GObject go)
		{
				self.Awake(go);
		}
	}
	
	/** This is an automatically generated class by FairyGUI. Please do not modify it. **/

	public sealed class FUIMainPanel : FUI
	{
		/// <summary>
		/// UIPackageName and UIResName together identify the resource that CreateGObject and
		/// CreateGObjectAsync load, so both must match the published package.
		/// </summary>
		public const string UIPackageName = "HotFixPack";
		public const string UIResName = "MainPanel";
		/// <summary>
		/// The root cast to GComponent; Dispose uses it as the key when it unregisters the wrapper.
		/// </summary>
		public FairyGUI.GComponent self;
		/// <summary>
		/// All five controllers are fetched by name from the root in Awake. Dispose only sets them
		/// to null and never disposes them.
		/// </summary>
		public FairyGUI.Controller MonsterViewCtrl;
		public FairyGUI.Controller GlobalMaskCtrl;
		public FairyGUI.Controller GMCtrl;
		public FairyGUI.Controller ChallengeTipCtrl;
		public FairyGUI.Controller XinShouCtrl;
		public FairyGUI.GGraph n34;
		public FairyGUI.GTextField n4;
		public FairyGUI.GTextField n12;
		public FairyGUI.GTextField GameTime;
		public FairyGUI.GTextField Gold;
		public FairyGUI.GTextField Wood;
		/// <summary>
		/// BottomCom and every other field typed as an FUI wrapper class gets its own wrapper in
		/// Awake and is disposed in Dispose before being set to null.
		/// </summary>
		public FUIBottomCom BottomCom;
		public FUIResBtn PractiseBtn;
		public FUIResBtn TaskBtn;
		public FUIResBtn GoHomeBtn;
		public FUIResBtn ChallengeBtn;
		public FUIResBtn XinShouBtn;
		public FUIResBtn SecretStoreBtn;
		public FUIBloodProgress BaseBlood;
		public FUIAreaCom HomeArea;
		public FUIAreaCom PractiseArea;
		public FUIAreaCom KuangShanArea;
		public FUIAreaCom JiaoTangArea;
		public FUIAreaCom RongluArea;
		public FUIAreaCom FuHuDongArea;
		public FUIAreaCom HeJiEnArea;
		public FUIAreaCom ShiShenArea;
		public FUIAreaCom TianShiArea;
		public FUIAreaCom JiTanArea;
		public FUIAreaCom YongHengArea;
		/// <summary>
		/// TestMonsterList is a plain GList, so Dispose only drops the reference and leaves the
		/// list and its items alone.
		/// </summary>
		public FairyGUI.GList TestMonsterList;
		public FUIResBtn KuangShanAreaBtn;
		public FUIResBtn JiaoTangAreaBtn;
		public FUIResBtn RongluAreaBtn;
		public FUIResBtn FuHuDongAreaBtn;
		public FUIResBtn HeJiEnAreaBtn;
		public FUIResBtn ShiShenAreaBtn;
		public FUIResBtn TianShiAreaBtn;
		public FUIResBtn JiTanAreaBtn;
		public FUIResBtn YongHengAreaBtn;
		public FUIChallengeCom ChallengeCom;
		public FUIBloodProgress HeroBlood;
		public FairyGUI.GTextField MatTip;
		public FUIChallengeListPanel ChallengeList;
		public FUISkillSelectCom SkillSelectCom;
		public FairyGUI.GTextField NextWaveCount;
		public FUIDeadCom DeadCom;
		public FUISingleBtn ConfigBtn;
		public FUIConfigCom ConfigCom;
		public FairyGUI.GTextField LeftCount;
		public FairyGUI.GTextField NextWaveTip;
		public FairyGUI.GTextField LeftCountTip;
		public FUIMaskCom XinshowMaskCom;
		public FairyGUI.GImage n112;
		public FairyGUI.GTextField n113;
		public FairyGUI.GImage n117;
		public FairyGUI.GImage n118;
		public FairyGUI.GImage n119;
		public FairyGUI.GImage n121;
		public FairyGUI.GTextField n122;
		public FairyGUI.GImage n127;
		public FairyGUI.GTextField n128;
		public FairyGUI.GTextField n129;
		public FairyGUI.GTextField n130;
		public FairyGUI.GImage n132;
		public FairyGUI.GTextField n133;
		public FairyGUI.GImage n134;
		public FairyGUI.GImage n136;
		public FairyGUI.GImage n137;
		public FairyGUI.GTextField n138;
		public FairyGUI.GTextField n120;
		public FairyGUI.GTextField n135;
		public FairyGUI.GTextField n143;
		public FairyGUI.GTextField n144;
		public FairyGUI.GTextField n146;
		public FairyGUI.GGroup n111;
		public FUIStartCom StartCom;
		public FUIDataCom DataCom;
		/// <summary>
		/// GMCom is the FUIGMToolCom wrapper around the child GMCom. Disposing the panel disposes
		/// it, and it in turn disposes its own buttons and sliders.
		/// </summary>
		public FUIGMToolCom GMCom;
		public FUISingleBtn GMOnBtn;
		public FUISingleBtn GMOffBtn;
		/// <summary>
		/// The two transitions are looked up with GetTransition and are handled like the
		/// controllers: they are bound by name and only set to null in Dispose.
		/// </summary>
		public FairyGUI.Transition ArrowTipTween;
		public FairyGUI.Transition GetMatTween;
		public const string URL = "ui://ogs080zvkdim0";
		private static FairyGUI.GObject CreateGObject()
		{
			return FairyGUI.UIPackage.CreateObject(UIPackageName, UIResName);
		}
		
		private static void CreateGObjectAsync(FairyGUI.UIPackage.CreateObjectCallback result)
		{
			FairyGUI.UIPackage.CreateObjectAsync(UIPackageName, UIResName, result);
		}
		
		/// <summary>
		/// Loads MainPanel synchronously and wraps it at once. The returned wrapper has already
		/// been through Awake if the framework ran the AwakeSystem during Create.
		/// </summary>
		public static FUIMainPanel CreateInstance()
		{
			return ComponentFactory.Create<FUIMainPanel, FairyGUI.GObject>(CreateGObject(), true);
		}
		
		/// <summary>
		/// The TaskCompletionSource bridges FairyGUI's callback to a Task. The task completes only
		/// when the callback runs, so awaiting it before then keeps the caller waiting.
		/// </summary>
		public static System.Threading.Tasks.Task<FUIMainPanel> CreateInstanceAsync()
		{
			System.Threading.Tasks.TaskCompletionSource<FUIMainPanel> tcs = new System.Threading.Tasks.TaskCompletionSource<FUIMainPanel>();
			CreateGObjectAsync((go)=>
			{
				// SetResult runs inside FairyGUI's callback, which is also where the wrapper is
				// created around the delivered object.
				tcs.SetResult(ComponentFactory.Create<FUIMainPanel, FairyGUI.GObject>(go, true));
			});
			return tcs.Task;
		}
		
		public static FUIMainPanel Create(FairyGUI.GObject go)
		{
			return ComponentFactory.Create<FUIMainPanel, FairyGUI.GObject>(go, true);
		}
		
		/// <summary>
		/// Looks up an existing wrapper through GObjectHelper and creates one only when the lookup
		/// finds nothing. Either way the wrapper is flagged isFromFGUIPool before it is returned.
		/// </summary>
		public static FUIMainPanel GetFormPool(FairyGUI.GObject go)
		{
			FUIMainPanel c = GObjectHelper.Get<FUIMainPanel>(go);
			if (c == null)
			{
				c = Create(go);
			}
			c.isFromFGUIPool = true;
			return c;
		}
		
		/// <summary>
		/// A null go makes Awake return at once without touching any field, so the wrapper stays
		/// unbound.
		/// </summary>
		public void Awake(FairyGUI.GObject go)
		{
			if (go == null)
			{
				return;
			}
			
			GObject = go;
			// Blank or whitespace names are replaced by the Id as text. For example, Id 7 with an
			// empty Name gives the name "7".
			if (string.IsNullOrWhiteSpace(Name))
			{
				Name = Id.ToString();
			}
			
			// 可选: 使用GObjectHelper存储this到 GObject对象中
			// 1. 优势, 可以快速的通过GObject对象获取本对象
			// 2. 劣势, GObject对象不会自动dispose, 会导致本对象不会释放
			// 3. 建议: 仅在必要时才使用.
			
			self = (FairyGUI.GComponent)go;
			
			// Stores this wrapper against its GObject, which is what GetFormPool's lookup depends
			// on. Dispose removes the entry again.
			GObjectHelper.Add(self, this);
			// 查找子对象.
			FairyGUI.GComponent com = go.asCom;
			// All lookups below use the child names from the FairyGUI editor. Renaming a child
			// there requires the matching string here to change too.
			if (com != null)
			{
				this.MonsterViewCtrl = com.GetController("MonsterViewCtrl");
				this.GlobalMaskCtrl = com.GetController("GlobalMaskCtrl");
				this.GMCtrl = com.GetController("GMCtrl");
				this.ChallengeTipCtrl = com.GetController("ChallengeTipCtrl");
				this.XinShouCtrl = com.GetController("XinShouCtrl");
				this.n34 = (FairyGUI.GGraph)com.GetChild("n34");
				this.n4 = (FairyGUI.GTextField)com.GetChild("n4");
				this.n12 = (FairyGUI.GTextField)com.GetChild("n12");
				this.GameTime = (FairyGUI.GTextField)com.GetChild("GameTime");
				this.Gold = (FairyGUI.GTextField)com.GetChild("Gold");
				this.Wood = (FairyGUI.GTextField)com.GetChild("Wood");
				// From here on, every call to a wrapper class's Create wraps the child of that
				// name in its own wrapper object, which Dispose later disposes.
				this.BottomCom = FUIBottomCom.Create(com.GetChild("BottomCom"));
				this.PractiseBtn = FUIResBtn.Create(com.GetChild("PractiseBtn"));
				this.TaskBtn = FUIResBtn.Create(com.GetChild("TaskBtn"));
				this.GoHomeBtn = FUIResBtn.Create(com.GetChild("GoHomeBtn"));
				this.ChallengeBtn = FUIResBtn.Create(com.GetChild("ChallengeBtn"));
				this.XinShouBtn = FUIResBtn.Create(com.GetChild("XinShouBtn"));
				this.SecretStoreBtn = FUIResBtn.Create(com.GetChild("SecretStoreBtn"));
				this.BaseBlood = FUIBloodProgress.Create(com.GetChild("BaseBlood"));
				// The area components and their buttons are bound one by one by name, each to its
				// own field. No code here ties an area to its button.
				this.HomeArea = FUIAreaCom.Create(com.GetChild("HomeArea"));
				this.PractiseArea = FUIAreaCom.Create(com.GetChild("PractiseArea"));
				this.KuangShanArea = FUIAreaCom.Create(com.GetChild("KuangShanArea"));
				this.JiaoTangArea = FUIAreaCom.Create(com.GetChild("JiaoTangArea"));
				this.RongluArea = FUIAreaCom.Create(com.GetChild("RongluArea"));
				this.FuHuDongArea = FUIAreaCom.Create(com.GetChild("FuHuDongArea"));
				this.HeJiEnArea = FUIAreaCom.Create(com.GetChild("HeJiEnArea"));
				this.ShiShenArea = FUIAreaCom.Create(com.GetChild("ShiShenArea"));
				this.TianShiArea = FUIAreaCom.Create(com.GetChild("TianShiArea"));
				this.JiTanArea = FUIAreaCom.Create(com.GetChild("JiTanArea"));
				this.YongHengArea = FUIAreaCom.Create(com.GetChild("YongHengArea"));
				this.TestMonsterList = (FairyGUI.GList)com.GetChild("TestMonsterList");
				this.KuangShanAreaBtn = FUIResBtn.Create(com.GetChild("KuangShanAreaBtn"));
				this.JiaoTangAreaBtn = FUIResBtn.Create(com.GetChild("JiaoTangAreaBtn"));
				this.RongluAreaBtn = FUIResBtn.Create(com.GetChild("RongluAreaBtn"));
				this.FuHuDongAreaBtn = FUIResBtn.Create(com.GetChild("FuHuDongAreaBtn"));
				this.HeJiEnAreaBtn = FUIResBtn.Create(com.GetChild("HeJiEnAreaBtn"));
				this.ShiShenAreaBtn = FUIResBtn.Create(com.GetChild("ShiShenAreaBtn"));
				this.TianShiAreaBtn = FUIResBtn.Create(com.GetChild("TianShiAreaBtn"));
				this.JiTanAreaBtn = FUIResBtn.Create(com.GetChild("JiTanAreaBtn"));
				this.YongHengAreaBtn = FUIResBtn.Create(com.GetChild("YongHengAreaBtn"));
				this.ChallengeCom = FUIChallengeCom.Create(com.GetChild("ChallengeCom"));
				this.HeroBlood = FUIBloodProgress.Create(com.GetChild("HeroBlood"));
				this.MatTip = (FairyGUI.GTextField)com.GetChild("MatTip");
				this.ChallengeList = FUIChallengeListPanel.Create(com.GetChild("ChallengeList"));
				this.SkillSelectCom = FUISkillSelectCom.Create(com.GetChild("SkillSelectCom"));
				this.NextWaveCount = (FairyGUI.GTextField)com.GetChild("NextWaveCount");
				this.DeadCom = FUIDeadCom.Create(com.GetChild("DeadCom"));
				this.ConfigBtn = FUISingleBtn.Create(com.GetChild("ConfigBtn"));
				this.ConfigCom = FUIConfigCom.Create(com.GetChild("ConfigCom"));
				this.LeftCount = (FairyGUI.GTextField)com.GetChild("LeftCount");
				this.NextWaveTip = (FairyGUI.GTextField)com.GetChild("NextWaveTip");
				this.LeftCountTip = (FairyGUI.GTextField)com.GetChild("LeftCountTip");
				this.XinshowMaskCom = FUIMaskCom.Create(com.GetChild("XinshowMaskCom"));
				this.n112 = (FairyGUI.GImage)com.GetChild("n112");
				this.n113 = (FairyGUI.GTextField)com.GetChild("n113");
				this.n117 = (FairyGUI.GImage)com.GetChild("n117");
				this.n118 = (FairyGUI.GImage)com.GetChild("n118");
				this.n119 = (FairyGUI.GImage)com.GetChild("n119");
				this.n121 = (FairyGUI.GImage)com.GetChild("n121");
				this.n122 = (FairyGUI.GTextField)com.GetChild("n122");
				this.n127 = (FairyGUI.GImage)com.GetChild("n127");
				this.n128 = (FairyGUI.GTextField)com.GetChild("n128");
				this.n129 = (FairyGUI.GTextField)com.GetChild("n129");
				this.n130 = (FairyGUI.GTextField)com.GetChild("n130");
				this.n132 = (FairyGUI.GImage)com.GetChild("n132");
				this.n133 = (FairyGUI.GTextField)com.GetChild("n133");
				this.n134 = (FairyGUI.GImage)com.GetChild("n134");
				this.n136 = (FairyGUI.GImage)com.GetChild("n136");
				this.n137 = (FairyGUI.GImage)com.GetChild("n137");
				this.n138 = (FairyGUI.GTextField)com.GetChild("n138");
				this.n120 = (FairyGUI.GTextField)com.GetChild("n120");
				this.n135 = (FairyGUI.GTextField)com.GetChild("n135");
				this.n143 = (FairyGUI.GTextField)com.GetChild("n143");
				this.n144 = (FairyGUI.GTextField)com.GetChild("n144");
				this.n146 = (FairyGUI.GTextField)com.GetChild("n146");
				this.n111 = (FairyGUI.GGroup)com.GetChild("n111");
				this.StartCom = FUIStartCom.Create(com.GetChild("StartCom"));
				this.DataCom = FUIDataCom.Create(com.GetChild("DataCom"));
				// Builds the GM tool wrapper around the GMCom child, so its buttons and sliders
				// are bound when the panel is.
				this.GMCom = FUIGMToolCom.Create(com.GetChild("GMCom"));
				this.GMOnBtn = FUISingleBtn.Create(com.GetChild("GMOnBtn"));
				this.GMOffBtn = FUISingleBtn.Create(com.GetChild("GMOffBtn"));
				// GetTransition looks the transition up on the root component by name, in the same
				// way as the controllers above.
				this.ArrowTipTween = com.GetTransition("ArrowTipTween");
				this.GetMatTween = com.GetTransition("GetMatTween");
			}
		}
		
		/// <summary>
		/// The IsDisposed check makes repeated calls harmless, so the nested wrappers are disposed
		/// only once.
		/// </summary>
		public override void Dispose()
		{
			if (IsDisposed)
			{
				return;
			}
			// The base cleanup runs first, and the fields are released after it.
			base.Dispose();
			
			// Unregistering has to happen before self is set to null, because self is the key of
			// the entry stored in Awake.
			GObjectHelper.Remove(self);
			this.self = null;
			this.MonsterViewCtrl = null;
			this.GlobalMaskCtrl = null;
			this.GMCtrl = null;
			this.ChallengeTipCtrl = null;
			this.XinShouCtrl = null;
			this.n34 = null;
			this.n4 = null;
			this.n12 = null;
			this.GameTime = null;
			this.Gold = null;
			this.Wood = null;
			// Each nested wrapper is disposed and then set to null, releasing its own children in
			// turn.
			this.BottomCom.Dispose();
			this.BottomCom = null;
			this.PractiseBtn.Dispose();
			this.PractiseBtn = null;
			this.TaskBtn.Dispose();
			this.TaskBtn = null;
			this.GoHomeBtn.Dispose();
			this.GoHomeBtn = null;
			this.ChallengeBtn.Dispose();
			this.ChallengeBtn = null;
			this.XinShouBtn.Dispose();
			this.XinShouBtn = null;
			this.SecretStoreBtn.Dispose();
			this.SecretStoreBtn = null;
			this.BaseBlood.Dispose();
			this.BaseBlood = null;
			this.HomeArea.Dispose();
			this.HomeArea = null;
			this.PractiseArea.Dispose();
			this.PractiseArea = null;
			this.KuangShanArea.Dispose();
			this.KuangShanArea = null;
			this.JiaoTangArea.Dispose();
			this.JiaoTangArea = null;
			this.RongluArea.Dispose();
			this.RongluArea = null;
			this.FuHuDongArea.Dispose();
			this.FuHuDongArea = null;
			this.HeJiEnArea.Dispose();
			this.HeJiEnArea = null;
			this.ShiShenArea.Dispose();
			this.ShiShenArea = null;
			this.TianShiArea.Dispose();
			this.TianShiArea = null;
			this.JiTanArea.Dispose();
			this.JiTanArea = null;
			this.YongHengArea.Dispose();
			this.YongHengArea = null;
			// Like the other plain FairyGUI fields, the list reference is only dropped here.
			this.TestMonsterList = null;
			this.KuangShanAreaBtn.Dispose();
			this.KuangShanAreaBtn = null;
			this.JiaoTangAreaBtn.Dispose();
			this.JiaoTangAreaBtn = null;
			this.RongluAreaBtn.Dispose();
			this.RongluAreaBtn = null;
			this.FuHuDongAreaBtn.Dispose();
			this.FuHuDongAreaBtn = null;
			this.HeJiEnAreaBtn.Dispose();
			this.HeJiEnAreaBtn = null;
			this.ShiShenAreaBtn.Dispose();
			this.ShiShenAreaBtn = null;
			this.TianShiAreaBtn.Dispose();
			this.TianShiAreaBtn = null;
			this.JiTanAreaBtn.Dispose();
			this.JiTanAreaBtn = null;
			this.YongHengAreaBtn.Dispose();
			this.YongHengAreaBtn = null;
			this.ChallengeCom.Dispose();
			this.ChallengeCom = null;
			this.HeroBlood.Dispose();
			this.HeroBlood = null;
			this.MatTip = null;
			this.ChallengeList.Dispose();
			this.ChallengeList = null;
			this.SkillSelectCom.Dispose();
			this.SkillSelectCom = null;
			this.NextWaveCount = null;
			this.DeadCom.Dispose();
			this.DeadCom = null;
			this.ConfigBtn.Dispose();
			this.ConfigBtn = null;
			this.ConfigCom.Dispose();
			this.ConfigCom = null;
			this.LeftCount = null;
			this.NextWaveTip = null;
			this.LeftCountTip = null;
			this.XinshowMaskCom.Dispose();
			this.XinshowMaskCom = null;
			this.n112 = null;
			this.n113 = null;
			this.n117 = null;
			this.n118 = null;
			this.n119 = null;
			this.n121 = null;
			this.n122 = null;
			this.n127 = null;
			this.n128 = null;
			this.n129 = null;
			this.n130 = null;
			this.n132 = null;
			this.n133 = null;
			this.n134 = null;
			this.n136 = null;
			this.n137 = null;
			this.n138 = null;
			this.n120 = null;
			this.n135 = null;
			this.n143 = null;
			this.n144 = null;
			this.n146 = null;
			this.n111 = null;
			this.StartCom.Dispose();
			this.StartCom = null;
			this.DataCom.Dispose();
			this.DataCom = null;
			this.GMCom.Dispose();
			this.GMCom = null;
			this.GMOnBtn.Dispose();
			this.GMOnBtn = null;
			this.GMOffBtn.Dispose();
			this.GMOffBtn = null;
			this.ArrowTipTween = null;
			this.GetMatTween = null;
		}
	}
}
