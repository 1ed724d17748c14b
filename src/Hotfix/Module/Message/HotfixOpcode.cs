/*
 * Declares the numeric codes for hotfix network messages, plus small interfaces for actor
 * messages, actor requests, config entries and two-step initialization. HotfixOpcode holds 78
 * ushort constants, numbered from 10001 to 10078 in declaration order without gaps. Paired
 * messages sit next to each other with the client or request side first, such as C2R_Login at
 * 10006 and R2C_Login at 10007.
 */
namespace ETHotfix
{
    /// <summary>
    /// The next unused value is 10079. Because ushort caps any value at 65535, 55457 codes remain
    /// above the last one.
    /// </summary>
    public static class HotfixOpcode
    {
        /// <summary>
        /// Entries without a request, response or direction prefix, such as PlayerInfo, GamerInfo
        /// and SkillResInfo, take numbers in the same run as the messages.
        /// </summary>
        public const ushort PlayerInfo = 10001;
        public const ushort C2G_PlayerInfo = 10002;
        public const ushort G2C_PlayerInfo = 10003;
        public const ushort C2G_HeartBeat = 10004;
        public const ushort G2C_HeartBeat = 10005;
        public const ushort C2R_Login = 10006;
        public const ushort R2C_Login = 10007;
        public const ushort C2G_LoginGate = 10008;
        public const ushort G2C_LoginGate = 10009;
        public const ushort C2G_BackToBattle = 10010;
        public const ushort G2C_BackToBattle = 10011;
        public const ushort C2R_Register = 10012;
        public const ushort R2C_Register = 10013;
        public const ushort C2G_GetUserInfo = 10014;
        public const ushort G2C_GetUserInfo = 10015;
        /// <summary>
        /// This entry has no partner, so the pairs after it start on an odd value: C2G_Match is
        /// 10017 and G2C_Match is 10018.
        /// </summary>
        public const ushort G2C_PlayerOffline = 10016;
        public const ushort C2G_Match = 10017;
        public const ushort G2C_Match = 10018;
        public const ushort Actor_AddRobotRequest = 10019;
        public const ushort Actor_AddRobotResponse = 10020;
        public const ushort Actor_PlayerTestRequest = 10021;
        public const ushort Actor_PlayerTestResponse = 10022;
        public const ushort Actor_MatcherTestRequest = 10023;
        public const ushort Actor_MatcherTestResponse = 10024;
        public const ushort GamerInfo = 10025;
        public const ushort Actor_GamerEnterRoom_Ntt = 10026;
        public const ushort Actor_GamerExitRoom_Ntt = 10027;
        public const ushort Actor_MatchSuccess_Ntt = 10028;
        public const ushort GamerUnitInfo = 10029;
        public const ushort GamerUnitArrInfo = 10030;
        public const ushort Actor_GamerUnitInitInfo_Ntt = 10031;
        public const ushort Actor_GamerSceneReadyMessage = 10032;
        public const ushort Actor_StartGame_Ntt = 10033;
        public const ushort SkillResInfo = 10034;
        public const ushort Actor_AddAndRunSkillToUnit = 10035;
        public const ushort Actor_ChooseSkillStage_Ntt = 10036;
        public const ushort Actor_RVOmovingMsg_Ntt = 10037;
        public const ushort Actor_FlashPostion_Ntt = 10038;
        public const ushort Actor_UnitPostionTween_Ntt = 10039;
        public const ushort Actor_TestCreateCubeRequest = 10040;
        public const ushort Actor_RunSkillTreeRequest = 10041;
        public const ushort Actor_RunSkillTreeResponse = 10042;
        public const ushort Actor_ClientTreeVarialbleSyncRequest = 10043;
        public const ushort Actor_ClientTreeVarialbleSyncResponse = 10044;
        public const ushort Actor_SkillExcuteRequest = 10045;
        public const ushort Actor_SkillExcuteResponse = 10046;
        public const ushort SkillVarialbleData = 10047;
        public const ushort Actor_BDTreeVarialbleDataMessage = 10048;
        public const ushort Actor_BDTreeColliderStopMessage = 10049;
        public const ushort Actor_BloodModify_Ntt = 10050;
        public const ushort Actor_DizzyBuff_Ntt = 10051;
        public const ushort Actor_BeatJumpUp_Ntt = 10052;
        public const ushort Actor_UnitPropertyModify_Ntt = 10053;
        public const ushort Actor_UnitDead_Ntt = 10054;
        public const ushort Actor_BackToLife_Ntt = 10055;
        public const ushort Actor_SellBattleResMessage = 10056;
        public const ushort Actor_RefreshBattleResMessage = 10057;
        public const ushort Actor_TestGameOverMessage = 10058;
        public const ushort Actor_GamerExitGameMessage = 10059;
        public const ushort Actor_GetPlayerHeroBDTreeInfoRequest = 10060;
        public const ushort Actor_GetPlayerHeroBDTreeInfoResponse = 10061;
        public const ushort Actor_GetRoomInfoRequest = 10062;
        public const ushort Actor_GetRoomInfoResponse = 10063;
        public const ushort Actor_ClickFloorMove = 10064;
        public const ushort Actor_PushSkillResMessage = 10065;
        public const ushort Actor_PushExperienceResMessage = 10066;
        public const ushort Actor_PushMonsterResMessage = 10067;
        public const ushort Actor_PushTranslateDoorResMessage = 10068;
        public const ushort Actor_TranslateDoorBeginMessage = 10069;
        public const ushort Actor_TranslateDoorBackMessage = 10070;
        public const ushort Actor_ReleaseMonsterResMessage = 10071;
        public const ushort Actor_GetSkillResMessage = 10072;
        public const ushort Actor_ReleaseExperienceResMessage = 10073;
        public const ushort Actor_ReleaseTranslateDoorResRequest = 10074;
        public const ushort Actor_ReleaseTranslateDoorResResponse = 10075;
        public const ushort Actor_PushBattleResMessage = 10076;
        public const ushort Actor_AddNeutralTarget_Ntt = 10077;
        public const ushort Actor_BleedingMessage = 10078;
    }

    /// <summary>
    /// Adds a settable long ActorId to IMessage, so code handling these messages can read and set
    /// the id without knowing the concrete type.
    /// </summary>
    public interface IActorMessage : IMessage
    {
        long ActorId { get; set; }
    }
    
    /// <summary>
    /// Adds the same ActorId property to IRequest, so actor requests expose the id the same way
    /// actor messages do.
    /// </summary>
    public interface IActorRequest : IRequest
    {
        long ActorId { get; set; }
    }
	
	/// <summary>
	/// Config entries expose a settable int Id, which gives code one common key across config
	/// types.
	/// </summary>
	public interface IConfig 
	{
		int Id { get; set; }
	}
    /// <summary>
    /// This interface is declared in ETHotfix, so it is distinct from
    /// System.ComponentModel.ISupportInitialize, and a file importing both namespaces must qualify
    /// the name.
    /// </summary>
    public interface ISupportInitialize
    {
        void BeginInit();

        void EndInit();
    }
}
