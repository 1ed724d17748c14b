/*
 * Plain per-level parameter classes, one instance per skill level, that the config entities load
 * as arrays by config id and expose as para and basePara. Each one derives from BaseSkillPara and
 * so carries maxExperience. Field initializers give the values a newly created instance starts
 * with, and fields without one start at 0. The entities read these values mainly to format skill
 * descriptions.
 */
using MongoDB.Bson.Serialization.Attributes;

namespace ETHotfix
{
    public class BaseSkillPara
    {
        /// <summary>
        /// This is inherited by every parameter class here, so each level entry carries its own
        /// value.
        /// </summary>
        public int maxExperience;
    }

    public class AddCriticalPercentBuffPara : BaseSkillPara
    {
        public int CriticalPercent = 30;
        public int Duration = 5;
        public int CD = 5;
    }

    public class BombShieldBuffPara : BaseSkillPara
    {
        public int Duration = 3;

        public int CD = 5;

        public int ShieldDefence = 15;

        public int Damage = 20;
    }

    public class HitAddAttackSpeedBuffPara : BaseSkillPara
    {
        public int AddSpeed = 100;

        public int Duration = 5;

        public int MaxCount = 5;
    }

    public class HitAddCountHPPara : BaseSkillPara
    {
        /// <summary>
        /// LeftCount starts at 0 here, unlike HitCountHitAgainPara, where it starts equal to
        /// MaxAttackCount. An entity's para is the array element itself, so any change to this
        /// counter is stored in that level's entry.
        /// </summary>
        public int LeftCount;
        public int MaxAttackCount = 5;

        public int AddHP = 5;
    }

    public class HitAddFixedDamageBuffPara : BaseSkillPara
    {
        public int Duration = 5;

        public int CD = 5;

        public int Damage = 5;
    }

    public class HitAddHPInTimeBuffPara : BaseSkillPara
    {
        public int Rate = 30;

        /// <summary>
        /// With the defaults, the description's total healing is SecondCount 5 times AddHp 2, which
        /// is 10.
        /// </summary>
        public int AddHp = 2;

        public int SecondCount = 5;

        public int IntervalFloat = 1;
    }

    public class HitAddPercentDamagePara : BaseSkillPara
    {
        public int Damage = 0;
        public int MinDamage = 0;
        public int CD = 5;
    }


    public class HitCountHitAgainPara : BaseSkillPara
    {
        public int MaxAttackCount = 8;

        /// <summary>
        /// LeftCount starts equal to MaxAttackCount, 8 and 8.
        /// </summary>
        public int LeftCount = 8;
    }

    public class HitDizzyBuffPara : BaseSkillPara
    {
        public int Rate = 30;
        /// <summary>
        /// This is a float, so string.Format prints any fraction, e.g. 2.5.
        /// </summary>
        public float Duration = 2f;
    }

    public class HitNBlockMonsterPara : BaseSkillPara
    {
        public int Rate = 30;
        public int Distance = 2;
        public int Damage = 50;
    }

    /// <summary>
    /// BsonIgnoreExtraElements makes the MongoDB BSON deserializer skip stored elements that match
    /// no member of this class instead of failing on them.
    /// </summary>
    [BsonIgnoreExtraElements]
    public class HitNMonsterPara : BaseSkillPara
    {
        public int Rate = 30;
        public int TargetCount = 2;
        public int Damage = 5;
    }

    public class HitWudiBuffPara : BaseSkillPara
    {
        public int Duration = 2;
        public int CD = 5;
    }

    public class InDangerAddHPInTimeBuffPara : BaseSkillPara
    {
        /// <summary>
        /// This float has no initializer. InDangerAddHPBuffConfigEntity casts it to int for its
        /// description, which drops any fraction.
        /// </summary>
        public float HPPercent;
        public int CD;
        public int AddHP = 2;
        public int Duration = 5;
        public int IntervalFloat = 1;
    }

    public class KillPrizeGoldPara : BaseSkillPara
    {
        public int Min;
        public int Max;
    }

    public class KillPrizeHPPara : BaseSkillPara
    {
        public int MaxCount;
        public int AddHP;
    }

    public class KillPrizeMaxHPPara : BaseSkillPara
    {
        /// <summary>
        /// All three fields default to 0, so a level must set them to show a nonzero reward.
        /// </summary>
        public int MaxCount = 0;
        public int Min = 0;
        public int Max = 0;
    }

    public class KillPrizeWoodPara : BaseSkillPara
    {
        public int Min;
        public int Max;
    }

    public class LowHPAddDamageBuffPara : BaseSkillPara
    {
        public int LowHPLine;
        public int AddDamagePercent;
    }

    public class MultEnermyAddDamageStatePara : BaseSkillPara
    {
        /// <summary>
        /// All three fields start at 0. The description passes them as MinCount, AddDamage,
        /// MaxDamage.
        /// </summary>
        public int AddDamage = 0;
        public int MinCount = 0;
        public int MaxDamage = 0;
    }

    public class NoDamageAddHPPara : BaseSkillPara
    {
        public int Duration = 0;
        public int AddHP = 0;
        public int secondStep = 1;
    }

    public class RandomAddDamageBuffPara : BaseSkillPara
    {
        public int Rate = 30;

        public float addPercent = 50f;

        public float Duration = 5f;
    }

    public class RebornBuffPara : BaseSkillPara
    {
        /// <summary>
        /// None of these fields has an initializer, so every value comes from the level data or
        /// stays 0.
        /// </summary>
        public int AddHPPercent;

        public int Duration;

        public int CD;

        /// <summary>
        /// This is the only float in the class, so its fraction appears in the description.
        /// </summary>
        public float SubDamageDuration;

        public int SubDamagePercent;
    }
public class SubAttackSpeedBuffPara : BaseSkillPara
{
    public int Rate = 30;

    public int SpeedRatio = 100;

    public float Duration = 5f;
}

    public class SubDefenceBuffPara : BaseSkillPara
    {
        public int Rate = 30;

        public int SubCount = 1;

        public int Duration = 5;
    }

    /// <summary>
    /// Damage through MaxCount default to the distinct values 1 to 6, in the same order
    /// GetSkillDesc passes them after Rate.
    /// </summary>
    public class HitAddPropertyRandomBuffPara : BaseSkillPara
    {
        public int Rate = 30;
        public int Damage = 1;
        public int AttackSpeed = 2;
        public int CriticalPercent = 3;
        public int CriticalDamage = 4;
        public int Duration = 5;
        public int MaxCount = 6;
    }

    public class CheckCriticalPercentPara : BaseSkillPara
    {
        public int CriticalPercent = 30;

        public int CriticalDamage = 1;
    }

    public class HPChangeToDamagePara : BaseSkillPara
    {
        public int Percent = 1;
    }
}
