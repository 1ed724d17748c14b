/*
 * Holds the attack-speed-on-hit skill's per-level parameters. Awake loads one
 * HitAddAttackSpeedBuffPara per level for the config id, and LevelUp, hooked to LevelUpAction,
 * selects the current level's entry into para and basePara. GetSkillDesc fills config.Desc
 * placeholders 0 to 2 with AddSpeed, Duration and MaxCount.
 */
using ETModel;
using MongoDB.Bson.Serialization.Attributes;
using UnityEngine;

namespace ETHotfix
{
    [ObjectSystem]
    public class HitAddAttackSpeedBuffConfigEntityAwakeSystem:AwakeSystem<HitAddAttackSpeedBuffConfigEntity,int>
    {
        public override void Awake(HitAddAttackSpeedBuffConfigEntity self, int id)
        {
            self.Awake(id);
        }
    }

 /// <summary>
    /// 增加攻速buff类型技能
    /// </summary>
    public class HitAddAttackSpeedBuffConfigEntity:BaseSkillConfigEntity
    {
        public HitAddAttackSpeedBuffPara para;
        public HitAddAttackSpeedBuffPara[] paraArr;
       
        public override void Awake(int id)
        {
            base.Awake(id);
            LevelUpAction += LevelUp;
            paraArr = Game.Scene.GetComponent<SkillLevelConfigComponent>().GetParaArr<HitAddAttackSpeedBuffPara>(config.Id);
            // Level is 1 after base.Awake, so this selects paraArr[0].
            LevelUp(level);
            LevelCount = paraArr.Length;
        }

        public void LevelUp(int level)
        {
            para = paraArr[level - 1];
            basePara = para;
        }

        public override string GetSkillDesc()
        {
            return string.Format(config.Desc, para.AddSpeed, para.Duration, para.MaxCount);
        }
        
        public override void Dispose()
        {
            base.Dispose();
            para = null;
            paraArr = null;
        }
    }
}
