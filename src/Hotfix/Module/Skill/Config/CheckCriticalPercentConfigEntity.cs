/*
 * Holds the critical-check skill's per-level parameters. Awake loads one CheckCriticalPercentPara
 * per level for the config id, and LevelUp, hooked to LevelUpAction, selects the current level's
 * entry into para and basePara. GetSkillDesc fills config.Desc placeholders 0 and 1 with
 * CriticalPercent and CriticalDamage.
 */
using ETModel;
using MongoDB.Bson.Serialization.Attributes;
using UnityEngine;

namespace ETHotfix
{
    [ObjectSystem]
    public class CheckCriticalPercentConfigEntityAwakeSystem:AwakeSystem<CheckCriticalPercentConfigEntity,int>
    {
        public override void Awake(CheckCriticalPercentConfigEntity self, int id)
        {
            self.Awake(id);
        }
    }

    /// <summary>
    /// 添加新的影响伤害计算的类
    /// 在造成伤害时候校验是否暴击
    /// </summary>
    public class CheckCriticalPercentConfigEntity:BaseSkillConfigEntity
    {
        public CheckCriticalPercentPara para;
        public CheckCriticalPercentPara[] paraArr;
        public override void Awake(int id)
        {
            base.Awake(id);
            LevelUpAction += LevelUp;
            paraArr = Game.Scene.GetComponent<SkillLevelConfigComponent>().GetParaArr<CheckCriticalPercentPara>(config.Id);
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
            return string.Format(config.Desc, para.CriticalPercent, para.CriticalDamage);
        }
        
        public override void Dispose()
        {
            base.Dispose();
            para = null;
            paraArr = null;
        }
    }
}
