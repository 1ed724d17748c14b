/*
 * Holds shared string names for saved game values, plus two small data holders for hero stats and
 * per-skill progress. RecordArray lists the full set of names. RebornArray is a subset that leaves
 * out HasGameRecord, BaseBuildingLeftHP and ChallengeCDDict. LoseHeader appears in neither array.
 */
namespace ETHotfix
{
    public static class CommonStringValue
    {
        public const string HasGameRecord = "HasGameRecord";
        public const string WaveIndex = "WaveIndex";
        public const string GameTime = "GameTime";
        public const string LeftGold = "LeftGold";
        public const string LeftWood = "LeftWood";
        public const string HistoryAllGold = "HistoryAllGold";
        public const string HistoryAllWood = "HistoryAllWood";
        public const string HistoryAllKill = "HistoryAllKill";
        public const string HeroMaxHP_GrowUp = "HeroMaxHP_GrowUp";
        public const string BaseBuildingLevel = "BaseBuildingLevel";
        public const string BaseBuildingLeftHP = "BaseBuildingLeftHP";
        public const string EquipIdArr = "EquipIdArr";
        public const string SkillDataArr = "SkillDataArr";
        public const string ChallengeCDDict = "ChallengeCDDict";
        public const string LoseHeader = "LoseHeader";

        /// <summary>
        /// The order differs from the constant declarations: LeftGold is followed by HistoryAllGold
        /// before LeftWood comes.
        /// </summary>
        public static string[] RecordArray = new string[]{HasGameRecord, WaveIndex, GameTime, LeftGold, HistoryAllGold, LeftWood, HistoryAllWood, HistoryAllKill,
            HeroMaxHP_GrowUp, BaseBuildingLevel, BaseBuildingLeftHP, EquipIdArr, SkillDataArr, ChallengeCDDict };

        public static string[] RebornArray = new string[]{ WaveIndex, GameTime, LeftGold, HistoryAllGold, LeftWood, HistoryAllWood, HistoryAllKill,
             HeroMaxHP_GrowUp, BaseBuildingLevel, EquipIdArr, SkillDataArr };
    }

    public class HeroPropertyInfo
    {
        public int MaxHP;
        public int Damage;
        public int Defence;
        public int AttackSpeed;
        public int CriticalHitPercent;
        public int CriticalHitDamage;
    }

    /// <summary>
    /// Plain holder for one skill's id, experience and level.
    /// </summary>
    public class SkillDataInfo
    {
        public int SkillId;
        public int Exp;
        public int Level;
    }
}
