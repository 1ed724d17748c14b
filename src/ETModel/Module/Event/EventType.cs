/*
 * Holds shared constants: an entity category enum, string ids for events, and the package name and
 * item URLs for UI resources. Nothing here keeps state or runs code. The members are const, so
 * their values are copied into each compiled caller, and a changed string only takes effect in
 * assemblies rebuilt against it.
 */
namespace ETHotfix
{
    /// <summary>
    /// Only None has an explicit value and the rest count up from it in order, so Scene is 1,
    /// Session 2, UI 3, Config 4 and Unit 5. Inserting or reordering members shifts every later
    /// number.
    /// </summary>
    public enum EntityType
    {
        /// <summary>
        /// Zero is also the default of an unset EntityType field, so such a field reads as None.
        /// </summary>
        None = 0,

        Scene,      //场景物体
        Session,    //网络连接
        UI,         //Player UI物体
        Config,     //配置
        Unit,       //Player 物体
    }

    /// <summary>
    /// Each id holds the same text as its constant name, so the constant and the literal string
    /// compare equal. Changing a value stops it matching code that still uses the old text.
    /// </summary>
    public static class EventIdType
    {
        public const string ShowMainPanelEvent = "ShowMainPanelEvent";

        public const string RewardVideoCountEvent = "RewardVideoCountEvent";

        public const string RebornVideoPrizeEvent = "RebornVideoPrizeEvent";
    }
    public static class FUIPackage
    {
        /// <summary>
        /// The package name is repeated inside every URL below, so renaming it means editing each
        /// of them.
        /// </summary>
        public const string HotFixPack = "HotFixPack";
        public const string HotFixPack_SkillExpPgBar = "ui://HotFixPack/SkillExpPgBar";
        public const string HotFixPack_WudiFrameCom = "ui://HotFixPack/WudiFrameCom";
        public const string HotFixPack_StartCom = "ui://HotFixPack/StartCom";
        public const string HotFixPack_ConfigCom = "ui://HotFixPack/ConfigCom";
        public const string HotFixPack_DataCom = "ui://HotFixPack/DataCom";
        public const string HotFixPack_BottomCom = "ui://HotFixPack/BottomCom";
        public const string HotFixPack_BottonBtn = "ui://HotFixPack/BottonBtn";
        public const string HotFixPack_EquipmentCom = "ui://HotFixPack/EquipmentCom";
        public const string HotFixPack_EquipmentItem = "ui://HotFixPack/EquipmentItem";
        public const string HotFixPack_BaseBuildingCom = "ui://HotFixPack/BaseBuildingCom";
        public const string HotFixPack_SingleBtn = "ui://HotFixPack/SingleBtn";
        public const string HotFixPack_SkillCom = "ui://HotFixPack/SkillCom";
        public const string HotFixPack_AreaCom = "ui://HotFixPack/AreaCom";
        public const string HotFixPack_SkillItem = "ui://HotFixPack/SkillItem";
        public const string HotFixPack_ResBtn = "ui://HotFixPack/ResBtn";
        public const string HotFixPack_SkillResItem = "ui://HotFixPack/SkillResItem";
        public const string HotFixPack_BloodProgress = "ui://HotFixPack/BloodProgress";
        /// <summary>
        /// The item name itself contains an underscore, so only the first underscore in the
        /// constant name separates package from item.
        /// </summary>
        public const string HotFixPack_WaveIndexSlider_grip = "ui://HotFixPack/WaveIndexSlider_grip";
        public const string HotFixPack_WaveIndexSlider = "ui://HotFixPack/WaveIndexSlider";
        public const string HotFixPack_SkillSelectCom = "ui://HotFixPack/SkillSelectCom";
        public const string HotFixPack_ADSingleBtn = "ui://HotFixPack/ADSingleBtn";
        public const string HotFixPack_MaskCom = "ui://HotFixPack/MaskCom";
        public const string HotFixPack_DeadCom = "ui://HotFixPack/DeadCom";
        public const string HotFixPack_ChallengeBtn = "ui://HotFixPack/ChallengeBtn";
        public const string HotFixPack_SkillGroupItem = "ui://HotFixPack/SkillGroupItem";
        public const string HotFixPack_ChallengeListPanel = "ui://HotFixPack/ChallengeListPanel";
        public const string HotFixPack_SkillSelectItem = "ui://HotFixPack/SkillSelectItem";
        public const string HotFixPack_ChallengeCom = "ui://HotFixPack/ChallengeCom";
        public const string HotFixPack_Timer = "ui://HotFixPack/Timer";
        public const string HotFixPack_GMToolCom = "ui://HotFixPack/GMToolCom";
        public const string HotFixPack_n92 = "ui://HotFixPack/n92";
        public const string HotFixPack_n5 = "ui://HotFixPack/n5";
        public const string HotFixPack_n2 = "ui://HotFixPack/n2";
        public const string HotFixPack_MonsterBg = "ui://HotFixPack/MonsterBg";
        public const string HotFixPack_arrow = "ui://HotFixPack/arrow";
        public const string HotFixPack_DamageTipCom = "ui://HotFixPack/DamageTipCom";
        public const string HotFixPack_SkillTipCom = "ui://HotFixPack/SkillTipCom";
        public const string HotFixPack_MonsterBtn = "ui://HotFixPack/MonsterBtn";
        public const string HotFixPack_ErrorTip = "ui://HotFixPack/ErrorTip";
        public const string HotFixPack_MainPanel = "ui://HotFixPack/MainPanel";
        public const string HotFixPack_ChallengeMonster = "ui://HotFixPack/ChallengeMonster";
        public const string HotFixPack_RefreshIcon = "ui://HotFixPack/RefreshIcon";
    }
}
