/*
 * Holds the critical-chance skill's per-level parameters. Awake loads one
 * AddCriticalPercentBuffPara per level for this skill's config id. LevelUp is hooked to
 * LevelUpAction and selects the current level's entry into para and basePara. GetSkillDesc fills
 * config.Desc placeholders 0 to 2 with CriticalPercent, Duration and CD.
 */
using ETModel;
using MongoDB.Bson.Serialization.Attributes;
using UnityEngine;

namespace ETHotfix
{
    [ObjectSystem]
    public class AddCriticalPercentBuffConfigEntityAwakeSystem: AwakeSystem<AddCriticalPercentBuffConfigEntity,int>
    {
        public override void Awake(AddCriticalPercentBuffConfigEntity self, int id)
        {
            self.Awake(id);
        }
    }

    /// <summary>
    /// 地图类型技能
    /// 增加暴击几率
    /// </summary>
    public class AddCriticalPercentBuffConfigEntity:BaseSkillConfigEntity
    {
        public AddCriticalPercentBuffPara para;
        public AddCriticalPercentBuffPara[] paraArr;
        public override void Awake(int id)
        {
            // base.Awake sets level to 1, so LevelUp(level) picks paraArr[0]; an empty array
            // throws here.
            base.Awake(id);
            LevelUpAction += LevelUp;
            paraArr = Game.Scene.GetComponent<SkillLevelConfigComponent>().GetParaArr<AddCriticalPercentBuffPara>(config.Id);
            LevelUp(level);
            // LevelCount caps AddExperience at the number of configured levels.
            LevelCount = paraArr.Length;
        }

        public void LevelUp(int level)
        {
            para = paraArr[level - 1];
            basePara = para;
        }

        public override string GetSkillDesc()
        {
            return string.Format(config.Desc, para.CriticalPercent, para.Duration,para.CD);
        }
        
        public override void Dispose()
        {
            base.Dispose();
            para = null;
            paraArr = null;
        }
    }
}
